namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Tecnico : ModelBase {
        
        private int id_TecnicoField;
        
        private int cd_TecnicoField;
        
        private int id_PessoaField;
        
        private int id_SetorField;
        
        private System.DateTime dt_AdmissaoField;
        
        private System.Nullable<System.DateTime> dt_DesligamentoField;
        
        private string fl_SupervisorField;
        
        private string fl_AtivoField;
        
        private string ds_PasswordField;
        
        private Pessoa pessoaField;
        
        private Setor setorField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Tecnico {
            get {
                return this.id_TecnicoField;
            }
            set {
                this.id_TecnicoField = value;
                this.RaisePropertyChanged("id_Tecnico");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int cd_Tecnico {
            get {
                return this.cd_TecnicoField;
            }
            set {
                this.cd_TecnicoField = value;
                this.RaisePropertyChanged("cd_Tecnico");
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
        public int id_Setor {
            get {
                return this.id_SetorField;
            }
            set {
                this.id_SetorField = value;
                this.RaisePropertyChanged("id_Setor");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime dt_Admissao {
            get {
                return this.dt_AdmissaoField;
            }
            set {
                this.dt_AdmissaoField = value;
                this.RaisePropertyChanged("dt_Admissao");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<System.DateTime> dt_Desligamento {
            get {
                return this.dt_DesligamentoField;
            }
            set {
                this.dt_DesligamentoField = value;
                this.RaisePropertyChanged("dt_Desligamento");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string fl_Supervisor {
            get {
                return this.fl_SupervisorField;
            }
            set {
                this.fl_SupervisorField = value;
                this.RaisePropertyChanged("fl_Supervisor");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string fl_Ativo {
            get {
                return this.fl_AtivoField;
            }
            set {
                this.fl_AtivoField = value;
                this.RaisePropertyChanged("fl_Ativo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string ds_Password {
            get {
                return this.ds_PasswordField;
            }
            set {
                this.ds_PasswordField = value;
                this.RaisePropertyChanged("ds_Password");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public Pessoa pessoa {
            get {
                return this.pessoaField;
            }
            set {
                this.pessoaField = value;
                this.RaisePropertyChanged("pessoa");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public Setor setor {
            get {
                return this.setorField;
            }
            set {
                this.setorField = value;
                this.RaisePropertyChanged("setor");
            }
        }
    }
}
