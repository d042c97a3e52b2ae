namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class DocumentoTipoAtributo : ModelBase {
        
        private int id_DocumentoTipoAtributoField;

        private int id_DocumentoTipoField;

        private int id_DocumentoAtributoTipoField;

        private int fl_ObrigatorioField;

        private string ms_DocumentoTipoAtributoField;

        private DocumentoTipo documentoTipoField;

        private DocumentoAtributoTipo documentoAtributoTipoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_DocumentoTipoAtributo {
            get {
                return this.id_DocumentoTipoAtributoField;
            }
            set {
                this.id_DocumentoTipoAtributoField = value;
                this.RaisePropertyChanged("id_DocumentoTipoAtributo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int id_DocumentoAtributoTipo {
            get {
                return this.id_DocumentoAtributoTipoField;
            }
            set {
                this.id_DocumentoAtributoTipoField = value;
                this.RaisePropertyChanged("id_DocumentoAtributoTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int fl_Obrigatorio {
            get {
                return this.fl_ObrigatorioField;
            }
            set {
                this.fl_ObrigatorioField = value;
                this.RaisePropertyChanged("fl_Obrigatorio");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ms_DocumentoTipoAtributo {
            get {
                return this.ms_DocumentoTipoAtributoField;
            }
            set {
                this.ms_DocumentoTipoAtributoField = value;
                this.RaisePropertyChanged("ms_DocumentoTipoAtributo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public DocumentoTipo DocumentoTipo {
            get {
                return this.documentoTipoField;
            }
            set {
                this.documentoTipoField = value;
                this.RaisePropertyChanged("DocumentoTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public DocumentoAtributoTipo DocumentoAtributoTipo {
            get {
                return this.documentoAtributoTipoField;
            }
            set {
                this.documentoAtributoTipoField = value;
                this.RaisePropertyChanged("DocumentoAtributoTipo");
            }
        }
    }
}
