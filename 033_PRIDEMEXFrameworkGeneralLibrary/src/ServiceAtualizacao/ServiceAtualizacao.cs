namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using PRIDEMEX.Framework.General.Library;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Cliente : ModelBase {
        
        private int id_ClienteField;
        
        private int cd_ClienteField;
        
        private int id_PessoaField;
        
        private int id_GrupoField;
        
        private string ds_ObservacaoField;
        
        private int nr_HabitantesField;
        
        private string fl_AtivoField;
        
        private string nm_UsuarioInclusaoField;
        
        private System.DateTime dt_InclusaoField;
        
        private Pessoa pessoaField;
        
        private Grupo grupoField;
        
        private ClienteContato[] clienteContatoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Cliente {
            get {
                return this.id_ClienteField;
            }
            set {
                this.id_ClienteField = value;
                this.RaisePropertyChanged("id_Cliente");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int cd_Cliente {
            get {
                return this.cd_ClienteField;
            }
            set {
                this.cd_ClienteField = value;
                this.RaisePropertyChanged("cd_Cliente");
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
        public int id_Grupo {
            get {
                return this.id_GrupoField;
            }
            set {
                this.id_GrupoField = value;
                this.RaisePropertyChanged("id_Grupo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ds_Observacao {
            get {
                return this.ds_ObservacaoField;
            }
            set {
                this.ds_ObservacaoField = value;
                this.RaisePropertyChanged("ds_Observacao");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int nr_Habitantes {
            get {
                return this.nr_HabitantesField;
            }
            set {
                this.nr_HabitantesField = value;
                this.RaisePropertyChanged("nr_Habitantes");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string fl_Ativo {
            get {
                return this.fl_AtivoField;
            }
            set {
                this.fl_AtivoField = value;
                this.RaisePropertyChanged("fl_Ativo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string nm_UsuarioInclusao {
            get {
                return this.nm_UsuarioInclusaoField;
            }
            set {
                this.nm_UsuarioInclusaoField = value;
                this.RaisePropertyChanged("nm_UsuarioInclusao");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime dt_Inclusao {
            get {
                return this.dt_InclusaoField;
            }
            set {
                this.dt_InclusaoField = value;
                this.RaisePropertyChanged("dt_Inclusao");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public Grupo grupo {
            get {
                return this.grupoField;
            }
            set {
                this.grupoField = value;
                this.RaisePropertyChanged("grupo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=11)]
        public ClienteContato[] clienteContato {
            get {
                return this.clienteContatoField;
            }
            set {
                this.clienteContatoField = value;
                this.RaisePropertyChanged("clienteContato");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class ClienteServidor : ModelBase {
        
        private int id_ClienteServidorField;
        
        private int id_ClienteField;
        
        private string nr_ChaveInstalacaoField;
        
        private string nr_ChaveMestraField;
        
        private string nr_ChaveContra1Field;
        
        private string nr_ChaveContra2Field;
        
        private string nr_ChaveContra3Field;
        
        private string nm_ServidorField;
        
        private string nr_IPField;
        
        private string fl_StatusField;
        
        private string ds_ClienteServidorField;
        
        private System.Nullable<System.DateTime> dt_AtivacaoField;
        
        private string ds_EmailAtivacaoField;
        
        private Cliente clienteField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_ClienteServidor {
            get {
                return this.id_ClienteServidorField;
            }
            set {
                this.id_ClienteServidorField = value;
                this.RaisePropertyChanged("id_ClienteServidor");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string nr_ChaveInstalacao {
            get {
                return this.nr_ChaveInstalacaoField;
            }
            set {
                this.nr_ChaveInstalacaoField = value;
                this.RaisePropertyChanged("nr_ChaveInstalacao");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string nr_ChaveMestra {
            get {
                return this.nr_ChaveMestraField;
            }
            set {
                this.nr_ChaveMestraField = value;
                this.RaisePropertyChanged("nr_ChaveMestra");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string nr_ChaveContra1 {
            get {
                return this.nr_ChaveContra1Field;
            }
            set {
                this.nr_ChaveContra1Field = value;
                this.RaisePropertyChanged("nr_ChaveContra1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string nr_ChaveContra2 {
            get {
                return this.nr_ChaveContra2Field;
            }
            set {
                this.nr_ChaveContra2Field = value;
                this.RaisePropertyChanged("nr_ChaveContra2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string nr_ChaveContra3 {
            get {
                return this.nr_ChaveContra3Field;
            }
            set {
                this.nr_ChaveContra3Field = value;
                this.RaisePropertyChanged("nr_ChaveContra3");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string nm_Servidor {
            get {
                return this.nm_ServidorField;
            }
            set {
                this.nm_ServidorField = value;
                this.RaisePropertyChanged("nm_Servidor");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string nr_IP {
            get {
                return this.nr_IPField;
            }
            set {
                this.nr_IPField = value;
                this.RaisePropertyChanged("nr_IP");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string fl_Status {
            get {
                return this.fl_StatusField;
            }
            set {
                this.fl_StatusField = value;
                this.RaisePropertyChanged("fl_Status");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string ds_ClienteServidor {
            get {
                return this.ds_ClienteServidorField;
            }
            set {
                this.ds_ClienteServidorField = value;
                this.RaisePropertyChanged("ds_ClienteServidor");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<System.DateTime> dt_Ativacao {
            get {
                return this.dt_AtivacaoField;
            }
            set {
                this.dt_AtivacaoField = value;
                this.RaisePropertyChanged("dt_Ativacao");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string ds_EmailAtivacao {
            get {
                return this.ds_EmailAtivacaoField;
            }
            set {
                this.ds_EmailAtivacaoField = value;
                this.RaisePropertyChanged("ds_EmailAtivacao");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public Cliente cliente {
            get {
                return this.clienteField;
            }
            set {
                this.clienteField = value;
                this.RaisePropertyChanged("cliente");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Migrator : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string nomeArquivoField;
        
        private string versaoField;
        
        private string urlDownloadField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string NomeArquivo {
            get {
                return this.nomeArquivoField;
            }
            set {
                this.nomeArquivoField = value;
                this.RaisePropertyChanged("NomeArquivo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Versao {
            get {
                return this.versaoField;
            }
            set {
                this.versaoField = value;
                this.RaisePropertyChanged("Versao");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UrlDownload {
            get {
                return this.urlDownloadField;
            }
            set {
                this.urlDownloadField = value;
                this.RaisePropertyChanged("UrlDownload");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Sistema : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string siglaField;
        
        private string nomeField;
        
        private string versaoAtualField;
        
        private string versaoClienteField;
        
        private string urlDownloadField;
        
        private string diretorioTempClienteField;
        
        private string nomeArquivoField;
        
        private string nomeSistemaField;
        
        private System.DateTime dataVencimentoField;
        
        private string statusVencimentoField;
        
        private System.DateTime dataAtualizacaoField;
        
        private System.DateTime dataCompilacaoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Sigla {
            get {
                return this.siglaField;
            }
            set {
                this.siglaField = value;
                this.RaisePropertyChanged("Sigla");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Nome {
            get {
                return this.nomeField;
            }
            set {
                this.nomeField = value;
                this.RaisePropertyChanged("Nome");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string VersaoAtual {
            get {
                return this.versaoAtualField;
            }
            set {
                this.versaoAtualField = value;
                this.RaisePropertyChanged("VersaoAtual");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string VersaoCliente {
            get {
                return this.versaoClienteField;
            }
            set {
                this.versaoClienteField = value;
                this.RaisePropertyChanged("VersaoCliente");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UrlDownload {
            get {
                return this.urlDownloadField;
            }
            set {
                this.urlDownloadField = value;
                this.RaisePropertyChanged("UrlDownload");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string DiretorioTempCliente {
            get {
                return this.diretorioTempClienteField;
            }
            set {
                this.diretorioTempClienteField = value;
                this.RaisePropertyChanged("DiretorioTempCliente");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string NomeArquivo {
            get {
                return this.nomeArquivoField;
            }
            set {
                this.nomeArquivoField = value;
                this.RaisePropertyChanged("NomeArquivo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string NomeSistema {
            get {
                return this.nomeSistemaField;
            }
            set {
                this.nomeSistemaField = value;
                this.RaisePropertyChanged("NomeSistema");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime DataVencimento {
            get {
                return this.dataVencimentoField;
            }
            set {
                this.dataVencimentoField = value;
                this.RaisePropertyChanged("DataVencimento");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string StatusVencimento {
            get {
                return this.statusVencimentoField;
            }
            set {
                this.statusVencimentoField = value;
                this.RaisePropertyChanged("StatusVencimento");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public System.DateTime DataAtualizacao {
            get {
                return this.dataAtualizacaoField;
            }
            set {
                this.dataAtualizacaoField = value;
                this.RaisePropertyChanged("DataAtualizacao");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public System.DateTime DataCompilacao {
            get {
                return this.dataCompilacaoField;
            }
            set {
                this.dataCompilacaoField = value;
                this.RaisePropertyChanged("DataCompilacao");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
