namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class DocumentoAtributoTipo : ModelBase {
        
        private int id_DocumentoAtributoTipoField;

        private int cd_DocumentoAtributoTipoField;

        private string nm_DocumentoAtributoTipoField;

        private DocumentoTipoAtributo tipoAtributoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int cd_DocumentoAtributoTipo {
            get {
                return this.cd_DocumentoAtributoTipoField;
            }
            set {
                this.cd_DocumentoAtributoTipoField = value;
                this.RaisePropertyChanged("cd_DocumentoAtributoTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string nm_DocumentoAtributoTipo {
            get {
                return this.nm_DocumentoAtributoTipoField;
            }
            set {
                this.nm_DocumentoAtributoTipoField = value;
                this.RaisePropertyChanged("nm_DocumentoAtributoTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public DocumentoTipoAtributo TipoAtributo {
            get {
                return this.tipoAtributoField;
            }
            set {
                this.tipoAtributoField = value;
                this.RaisePropertyChanged("TipoAtributo");
            }
        }
    }
}
