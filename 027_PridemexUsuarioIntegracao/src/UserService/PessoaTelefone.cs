namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class PessoaTelefone : ModelBase {
        
        private int id_PessoaTelefoneField;

        private int id_TelefoneField;

        private int id_PessoaField;

        private Telefone telefoneField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_PessoaTelefone {
            get {
                return this.id_PessoaTelefoneField;
            }
            set {
                this.id_PessoaTelefoneField = value;
                this.RaisePropertyChanged("id_PessoaTelefone");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int id_Pessoa {
            get {
                return this.id_PessoaField;
            }
            set {
                this.id_PessoaField = value;
                this.RaisePropertyChanged("id_Pessoa");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Telefone Telefone {
            get {
                return this.telefoneField;
            }
            set {
                this.telefoneField = value;
                this.RaisePropertyChanged("Telefone");
            }
        }
    }
}
