namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class PessoaTipo : ModelBase {
        
        private int id_PessoaTipoField;
        
        private string sg_PessoaTipoField;
        
        private string nm_PessoaTipoField;
        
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
