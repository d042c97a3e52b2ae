namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class PessoaTipo : ModelBase {
        
        private int id_PessoaTipoField;

        private string sg_PessoaTipoField;

        private string nm_PessoaTipoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_PessoaTipo {
            get {
                return this.id_PessoaTipoField;
            }
            set {
                this.id_PessoaTipoField = value;
                this.RaisePropertyChanged("id_PessoaTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string sg_PessoaTipo {
            get {
                return this.sg_PessoaTipoField;
            }
            set {
                this.sg_PessoaTipoField = value;
                this.RaisePropertyChanged("sg_PessoaTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string nm_PessoaTipo {
            get {
                return this.nm_PessoaTipoField;
            }
            set {
                this.nm_PessoaTipoField = value;
                this.RaisePropertyChanged("nm_PessoaTipo");
            }
        }
    }
}
