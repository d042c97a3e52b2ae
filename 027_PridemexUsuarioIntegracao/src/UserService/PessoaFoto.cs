namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class PessoaFoto : ModelBase {
        
        private int id_PessoaFotoField;

        private int id_PessoaField;

        private string nm_FotoField;

        private object im_FotoField;

        private bool? fl_PrincipalField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_PessoaFoto {
            get {
                return this.id_PessoaFotoField;
            }
            set {
                this.id_PessoaFotoField = value;
                this.RaisePropertyChanged("id_PessoaFoto");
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
        public string nm_Foto {
            get {
                return this.nm_FotoField;
            }
            set {
                this.nm_FotoField = value;
                this.RaisePropertyChanged("nm_Foto");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public object im_Foto {
            get {
                return this.im_FotoField;
            }
            set {
                this.im_FotoField = value;
                this.RaisePropertyChanged("im_Foto");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public bool? fl_Principal {
            get {
                return this.fl_PrincipalField;
            }
            set {
                this.fl_PrincipalField = value;
                this.RaisePropertyChanged("fl_Principal");
            }
        }
    }
}
