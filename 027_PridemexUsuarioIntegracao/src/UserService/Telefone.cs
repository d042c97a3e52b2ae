namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class Telefone : ModelBase {
        
        private int id_TelefoneField;

        private int id_TelefoneTipoField;

        private int? nr_DDIField;

        private int? nr_DDDField;

        private string nr_TelefoneField;

        private int? nr_RamalField;

        private string ds_TelefoneComplementoField;

        private TelefoneTipo tipoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Telefone {
            get {
                return this.id_TelefoneField;
            }
            set {
                this.id_TelefoneField = value;
                this.RaisePropertyChanged("id_Telefone");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_TelefoneTipo {
            get {
                return this.id_TelefoneTipoField;
            }
            set {
                this.id_TelefoneTipoField = value;
                this.RaisePropertyChanged("id_TelefoneTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public int? nr_DDI {
            get {
                return this.nr_DDIField;
            }
            set {
                this.nr_DDIField = value;
                this.RaisePropertyChanged("nr_DDI");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public int? nr_DDD {
            get {
                return this.nr_DDDField;
            }
            set {
                this.nr_DDDField = value;
                this.RaisePropertyChanged("nr_DDD");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string nr_Telefone {
            get {
                return this.nr_TelefoneField;
            }
            set {
                this.nr_TelefoneField = value;
                this.RaisePropertyChanged("nr_Telefone");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public int? nr_Ramal {
            get {
                return this.nr_RamalField;
            }
            set {
                this.nr_RamalField = value;
                this.RaisePropertyChanged("nr_Ramal");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ds_TelefoneComplemento {
            get {
                return this.ds_TelefoneComplementoField;
            }
            set {
                this.ds_TelefoneComplementoField = value;
                this.RaisePropertyChanged("ds_TelefoneComplemento");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public TelefoneTipo Tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
                this.RaisePropertyChanged("Tipo");
            }
        }
    }
}
