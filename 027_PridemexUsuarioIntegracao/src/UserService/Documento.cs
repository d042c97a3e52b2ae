namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class Documento : ModelBase {
        
        private int id_DocumentoField;

        private int id_PessoaField;

        private int cd_DocumentoField;

        private System.Nullable<System.DateTime> dt_CadastroField;

        private DocumentoAtributo[] atributosField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int cd_Documento {
            get {
                return this.cd_DocumentoField;
            }
            set {
                this.cd_DocumentoField = value;
                this.RaisePropertyChanged("cd_Documento");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<System.DateTime> dt_Cadastro {
            get {
                return this.dt_CadastroField;
            }
            set {
                this.dt_CadastroField = value;
                this.RaisePropertyChanged("dt_Cadastro");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        public DocumentoAtributo[] Atributos {
            get {
                return this.atributosField;
            }
            set {
                this.atributosField = value;
                this.RaisePropertyChanged("Atributos");
            }
        }
    }
}
