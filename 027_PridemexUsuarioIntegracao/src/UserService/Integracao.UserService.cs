namespace Pridemex.Usuario.Integracao.UserService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://userservice.example/")]
    public class Pessoa : ModelBase {
        private int id_PessoaField;
        
        private System.Nullable<decimal> nr_CPFCNPJField;
        
        private string nm_PessoaField;

        private int id_PessoaTipoField;
        
        private System.Nullable<int> id_NaturalidadeField;

        private System.Nullable<System.DateTime> dt_NascimentoField;

        private System.Nullable<int> id_NacionalidadeField;

        private string nm_FantasiaField;
        
        private PessoaDado pessoaDadoField;

        private PessoaEndereco[] pessoasEnderecoField;

        private PessoaContato[] contatosField;

        private Documento[] documentosField;

        private PessoaTelefone[] telefonesField;
        
        private PessoaTipo pessoaTipoField;
        
        private PessoaFoto pessoaFotoField;
        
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 4)]
        public System.Nullable<int> id_Naturalidade {
            get {
                return this.id_NaturalidadeField;
            }
            set {
                this.id_NaturalidadeField = value;
                this.RaisePropertyChanged("id_Naturalidade");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 5)]
        public System.Nullable<int> id_Nacionalidade {
            get {
                return this.id_NacionalidadeField;
            }
            set {
                this.id_NacionalidadeField = value;
                this.RaisePropertyChanged("id_Nacionalidade");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 6)]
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

        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public PessoaDado PessoaDado {
            get {
                return this.pessoaDadoField;
            }
            set {
                this.pessoaDadoField = value;
                this.RaisePropertyChanged("PessoaDado");
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order = 9)]
        public PessoaEndereco[] PessoasEndereco {
            get {
                return this.pessoasEnderecoField;
            }
            set {
                this.pessoasEnderecoField = value;
                this.RaisePropertyChanged("PessoasEndereco");
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order = 10)]
        public PessoaContato[] Contatos {
            get {
                return this.contatosField;
            }
            set {
                this.contatosField = value;
                this.RaisePropertyChanged("Contatos");
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order = 11)]
        public Documento[] Documentos {
            get {
                return this.documentosField;
            }
            set {
                this.documentosField = value;
                this.RaisePropertyChanged("Documentos");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=12)]
        public PessoaTelefone[] Telefones {
            get {
                return this.telefonesField;
            }
            set {
                this.telefonesField = value;
                this.RaisePropertyChanged("Telefones");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public PessoaTipo PessoaTipo {
            get {
                return this.pessoaTipoField;
            }
            set {
                this.pessoaTipoField = value;
                this.RaisePropertyChanged("PessoaTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public PessoaFoto PessoaFoto {
            get {
                return this.pessoaFotoField;
            }
            set {
                this.pessoaFotoField = value;
                this.RaisePropertyChanged("PessoaFoto");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://userservice.example/")]
    public class UnidadeGestora : ModelBase {
        
        private int id_UnidadeGestoraField;

        private int cd_UnidadeGestoraField;
        
        private string cd_PridemexField;
        
        private string nm_UnidadeGestoraField;

        private int id_UnidadeGestoraTipoField;

        private int cd_TCEField;
        
        private int id_PessoaField;
        
        private int id_PessoaResponsavelField;
        
        private string fl_UnidadeConsolidadaField;
        
        private Pessoa pessoaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_UnidadeGestora {
            get {
                return this.id_UnidadeGestoraField;
            }
            set {
                this.id_UnidadeGestoraField = value;
                this.RaisePropertyChanged("id_UnidadeGestora");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int cd_UnidadeGestora {
            get {
                return this.cd_UnidadeGestoraField;
            }
            set {
                this.cd_UnidadeGestoraField = value;
                this.RaisePropertyChanged("cd_UnidadeGestora");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string cd_Pridemex {
            get {
                return this.cd_PridemexField;
            }
            set {
                this.cd_PridemexField = value;
                this.RaisePropertyChanged("cd_Pridemex");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string nm_UnidadeGestora {
            get {
                return this.nm_UnidadeGestoraField;
            }
            set {
                this.nm_UnidadeGestoraField = value;
                this.RaisePropertyChanged("nm_UnidadeGestora");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int id_UnidadeGestoraTipo {
            get {
                return this.id_UnidadeGestoraTipoField;
            }
            set {
                this.id_UnidadeGestoraTipoField = value;
                this.RaisePropertyChanged("id_UnidadeGestoraTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int cd_TCE {
            get {
                return this.cd_TCEField;
            }
            set {
                this.cd_TCEField = value;
                this.RaisePropertyChanged("cd_TCE");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int id_Pessoa {
            get {
                return this.id_PessoaField;
            }
            set {
                this.id_PessoaField = value;
                this.RaisePropertyChanged("id_Pessoa");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int id_PessoaResponsavel {
            get {
                return this.id_PessoaResponsavelField;
            }
            set {
                this.id_PessoaResponsavelField = value;
                this.RaisePropertyChanged("id_PessoaResponsavel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string fl_UnidadeConsolidada {
            get {
                return this.fl_UnidadeConsolidadaField;
            }
            set {
                this.fl_UnidadeConsolidadaField = value;
                this.RaisePropertyChanged("fl_UnidadeConsolidada");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public Pessoa Pessoa {
            get {
                return this.pessoaField;
            }
            set {
                this.pessoaField = value;
                this.RaisePropertyChanged("Pessoa");
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://userservice.example/")]
    public enum UIEstadoItem {
        
        INSERIDO,
        
        ALTERADO,
        
        EXCLUIDO,
        
        ARMAZENADO,
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListarPermissoesPorUsuario", WrapperNamespace="http://userservice.example/", IsWrapped=true)]
    public class ListarPermissoesPorUsuarioRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://userservice.example/", Order=0)]
        public string nmUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://userservice.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> cdPermissaoTipo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://userservice.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> flPermitido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://userservice.example/", Order=3)]
        public int idSistema;
        
        public ListarPermissoesPorUsuarioRequest() {
        }
        
        public ListarPermissoesPorUsuarioRequest(string nmUsuario, System.Nullable<int> cdPermissaoTipo, System.Nullable<int> flPermitido, int idSistema) {
            this.nmUsuario = nmUsuario;
            this.cdPermissaoTipo = cdPermissaoTipo;
            this.flPermitido = flPermitido;
            this.idSistema = idSistema;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListarPermissoesPorUsuarioResponse", WrapperNamespace="http://userservice.example/", IsWrapped=true)]
    public class ListarPermissoesPorUsuarioResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://userservice.example/", Order=0)]
        public UsuarioPermissao[] ListarPermissoesPorUsuarioResult;
        
        public ListarPermissoesPorUsuarioResponse() {
        }
        
        public ListarPermissoesPorUsuarioResponse(UsuarioPermissao[] ListarPermissoesPorUsuarioResult) {
            this.ListarPermissoesPorUsuarioResult = ListarPermissoesPorUsuarioResult;
        }
    }

}
