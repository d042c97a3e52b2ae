namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class DocumentoAtributo : ModelBase {
        
        private int id_DocumentoAtributoField;

        private int id_DocumentoField;

        private int id_DocumentoTipoAtributoField;

        private string ds_DocumentoAtributoField;

        private DocumentoAtributoTipo atributoTipoField;

        private DocumentoTipoAtributo documentoTipoAtributoField;

        private Documento documentoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_DocumentoAtributo {
            get {
                return this.id_DocumentoAtributoField;
            }
            set {
                this.id_DocumentoAtributoField = value;
                this.RaisePropertyChanged("id_DocumentoAtributo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_Documento {
            get {
                return this.id_DocumentoField;
            }
            set {
                this.id_DocumentoField = value;
                this.RaisePropertyChanged("id_Documento");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ds_DocumentoAtributo {
            get {
                return this.ds_DocumentoAtributoField;
            }
            set {
                this.ds_DocumentoAtributoField = value;
                this.RaisePropertyChanged("ds_DocumentoAtributo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public DocumentoAtributoTipo AtributoTipo {
            get {
                return this.atributoTipoField;
            }
            set {
                this.atributoTipoField = value;
                this.RaisePropertyChanged("AtributoTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public DocumentoTipoAtributo DocumentoTipoAtributo {
            get {
                return this.documentoTipoAtributoField;
            }
            set {
                this.documentoTipoAtributoField = value;
                this.RaisePropertyChanged("DocumentoTipoAtributo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public Documento Documento {
            get {
                return this.documentoField;
            }
            set {
                this.documentoField = value;
                this.RaisePropertyChanged("Documento");
            }
        }
    }
}
