namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class DocumentoTipo : ModelBase {
        
        private int id_DocumentoTipoField;

        private int cd_DocumentoTipoField;

        private string sg_DocumentoTipoField;

        private string nm_DocumentoTipoField;

        private int? fl_ObrigatorioField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_DocumentoTipo {
            get {
                return this.id_DocumentoTipoField;
            }
            set {
                this.id_DocumentoTipoField = value;
                this.RaisePropertyChanged("id_DocumentoTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int cd_DocumentoTipo {
            get {
                return this.cd_DocumentoTipoField;
            }
            set {
                this.cd_DocumentoTipoField = value;
                this.RaisePropertyChanged("cd_DocumentoTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string sg_DocumentoTipo {
            get {
                return this.sg_DocumentoTipoField;
            }
            set {
                this.sg_DocumentoTipoField = value;
                this.RaisePropertyChanged("sg_DocumentoTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string nm_DocumentoTipo {
            get {
                return this.nm_DocumentoTipoField;
            }
            set {
                this.nm_DocumentoTipoField = value;
                this.RaisePropertyChanged("nm_DocumentoTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public int? fl_Obrigatorio {
            get {
                return this.fl_ObrigatorioField;
            }
            set {
                this.fl_ObrigatorioField = value;
                this.RaisePropertyChanged("fl_Obrigatorio");
            }
        }
    }
}
