namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Pessoa : ModelBase {
        
        private int id_PessoaField;
        
        private System.Nullable<decimal> nr_CPFCNPJField;
        
        private string nm_PessoaField;
        
        private int id_PessoaTipoField;
        
        private System.Nullable<int> id_NaturalidadeField;
        
        private System.Nullable<int> id_NacionalidadeField;
        
        private System.Nullable<System.DateTime> dt_NascimentoField;
        
        private string nm_FantasiaField;
        
        private PessoaTipo pessoaTipoField;
        
        private PessoaComplemento pessoaComplementoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Pessoa {
            get {
                return this.id_PessoaField;
            }
            set {
                this.id_PessoaField = value;
                this.RaisePropertyChanged("id_Pessoa");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> nr_CPFCNPJ {
            get {
                return this.nr_CPFCNPJField;
            }
            set {
                this.nr_CPFCNPJField = value;
                this.RaisePropertyChanged("nr_CPFCNPJ");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string nm_Pessoa {
            get {
                return this.nm_PessoaField;
            }
            set {
                this.nm_PessoaField = value;
                this.RaisePropertyChanged("nm_Pessoa");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int id_PessoaTipo {
            get {
                return this.id_PessoaTipoField;
            }
            set {
                this.id_PessoaTipoField = value;
                this.RaisePropertyChanged("id_PessoaTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<int> id_Naturalidade {
            get {
                return this.id_NaturalidadeField;
            }
            set {
                this.id_NaturalidadeField = value;
                this.RaisePropertyChanged("id_Naturalidade");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<int> id_Nacionalidade {
            get {
                return this.id_NacionalidadeField;
            }
            set {
                this.id_NacionalidadeField = value;
                this.RaisePropertyChanged("id_Nacionalidade");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> dt_Nascimento {
            get {
                return this.dt_NascimentoField;
            }
            set {
                this.dt_NascimentoField = value;
                this.RaisePropertyChanged("dt_Nascimento");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string nm_Fantasia {
            get {
                return this.nm_FantasiaField;
            }
            set {
                this.nm_FantasiaField = value;
                this.RaisePropertyChanged("nm_Fantasia");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public PessoaTipo pessoaTipo {
            get {
                return this.pessoaTipoField;
            }
            set {
                this.pessoaTipoField = value;
                this.RaisePropertyChanged("pessoaTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public PessoaComplemento pessoaComplemento {
            get {
                return this.pessoaComplementoField;
            }
            set {
                this.pessoaComplementoField = value;
                this.RaisePropertyChanged("pessoaComplemento");
            }
        }
    }
}
