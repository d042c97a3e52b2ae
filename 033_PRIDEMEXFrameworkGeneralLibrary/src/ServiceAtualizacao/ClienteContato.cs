namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class ClienteContato : ModelBase {
        
        private int id_ClienteContatoField;
        
        private int id_ClienteField;
        
        private int id_PessoaField;
        
        private string ds_CargoField;
        
        private string ds_DepartamentoField;
        
        private string fl_UsuarioSiteField;
        
        private string fl_TipoUsuarioField;
        
        private string pw_SenhaField;
        
        private string nm_UsuarioInclusaoField;
        
        private System.DateTime dt_InclusaoField;
        
        private Pessoa pessoaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_ClienteContato {
            get {
                return this.id_ClienteContatoField;
            }
            set {
                this.id_ClienteContatoField = value;
                this.RaisePropertyChanged("id_ClienteContato");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_Cliente {
            get {
                return this.id_ClienteField;
            }
            set {
                this.id_ClienteField = value;
                this.RaisePropertyChanged("id_Cliente");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ds_Cargo {
            get {
                return this.ds_CargoField;
            }
            set {
                this.ds_CargoField = value;
                this.RaisePropertyChanged("ds_Cargo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ds_Departamento {
            get {
                return this.ds_DepartamentoField;
            }
            set {
                this.ds_DepartamentoField = value;
                this.RaisePropertyChanged("ds_Departamento");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string fl_UsuarioSite {
            get {
                return this.fl_UsuarioSiteField;
            }
            set {
                this.fl_UsuarioSiteField = value;
                this.RaisePropertyChanged("fl_UsuarioSite");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string fl_TipoUsuario {
            get {
                return this.fl_TipoUsuarioField;
            }
            set {
                this.fl_TipoUsuarioField = value;
                this.RaisePropertyChanged("fl_TipoUsuario");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string pw_Senha {
            get {
                return this.pw_SenhaField;
            }
            set {
                this.pw_SenhaField = value;
                this.RaisePropertyChanged("pw_Senha");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string nm_UsuarioInclusao {
            get {
                return this.nm_UsuarioInclusaoField;
            }
            set {
                this.nm_UsuarioInclusaoField = value;
                this.RaisePropertyChanged("nm_UsuarioInclusao");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime dt_Inclusao {
            get {
                return this.dt_InclusaoField;
            }
            set {
                this.dt_InclusaoField = value;
                this.RaisePropertyChanged("dt_Inclusao");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public Pessoa pessoa {
            get {
                return this.pessoaField;
            }
            set {
                this.pessoaField = value;
                this.RaisePropertyChanged("pessoa");
            }
        }
    }
}
