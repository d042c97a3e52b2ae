namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class TelefoneTipo : ModelBase {
        
        private int id_TelefoneTipoField;

        private int cd_TelefoneTipoField;

        private string nm_TelefoneTipoField;

        private string sg_TelefoneTipoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int cd_TelefoneTipo {
            get {
                return this.cd_TelefoneTipoField;
            }
            set {
                this.cd_TelefoneTipoField = value;
                this.RaisePropertyChanged("cd_TelefoneTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string nm_TelefoneTipo {
            get {
                return this.nm_TelefoneTipoField;
            }
            set {
                this.nm_TelefoneTipoField = value;
                this.RaisePropertyChanged("nm_TelefoneTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string sg_TelefoneTipo {
            get {
                return this.sg_TelefoneTipoField;
            }
            set {
                this.sg_TelefoneTipoField = value;
                this.RaisePropertyChanged("sg_TelefoneTipo");
            }
        }
    }
}
