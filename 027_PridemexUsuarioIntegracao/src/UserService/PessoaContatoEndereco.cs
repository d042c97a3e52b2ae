namespace Pridemex.Usuario.Integracao.UserService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://usuario.example/")]
    public class ContatoTipo : ModelBase {
        
        private int id_ContatoTipoField;
        
        private int cd_ContatoTipoField;
        
        private string nm_ContatoTipoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_ContatoTipo {
            get {
                return this.id_ContatoTipoField;
            }
            set {
                this.id_ContatoTipoField = value;
                this.RaisePropertyChanged("id_ContatoTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int cd_ContatoTipo {
            get {
                return this.cd_ContatoTipoField;
            }
            set {
                this.cd_ContatoTipoField = value;
                this.RaisePropertyChanged("cd_ContatoTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string nm_ContatoTipo {
            get {
                return this.nm_ContatoTipoField;
            }
            set {
                this.nm_ContatoTipoField = value;
                this.RaisePropertyChanged("nm_ContatoTipo");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://usuario.example/")]
    public class Contato : ModelBase {
        
        private int id_ContatoField;
        
        private int id_ContatoTipoField;
        
        private string ds_ContatoField;
        
        private ContatoTipo tipoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Contato {
            get {
                return this.id_ContatoField;
            }
            set {
                this.id_ContatoField = value;
                this.RaisePropertyChanged("id_Contato");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_ContatoTipo {
            get {
                return this.id_ContatoTipoField;
            }
            set {
                this.id_ContatoTipoField = value;
                this.RaisePropertyChanged("id_ContatoTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ds_Contato {
            get {
                return this.ds_ContatoField;
            }
            set {
                this.ds_ContatoField = value;
                this.RaisePropertyChanged("ds_Contato");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ContatoTipo Tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
                this.RaisePropertyChanged("Tipo");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://usuario.example/")]
    public class PessoaContato : ModelBase {
        
        private int id_PessoaContatoField;
        
        private int id_ContatoField;
        
        private int id_PessoaField;
        
        private Contato contatoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_PessoaContato {
            get {
                return this.id_PessoaContatoField;
            }
            set {
                this.id_PessoaContatoField = value;
                this.RaisePropertyChanged("id_PessoaContato");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_Contato {
            get {
                return this.id_ContatoField;
            }
            set {
                this.id_ContatoField = value;
                this.RaisePropertyChanged("id_Contato");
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
        public Contato Contato {
            get {
                return this.contatoField;
            }
            set {
                this.contatoField = value;
                this.RaisePropertyChanged("Contato");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://usuario.example/")]
    public class EnderecoTipo : ModelBase {
        
        private int id_EnderecoTipoField;
        
        private int cd_EnderecoTipoField;
        
        private string nm_EnderecoTipoField;
        
        private string sg_EnderecoTipoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_EnderecoTipo {
            get {
                return this.id_EnderecoTipoField;
            }
            set {
                this.id_EnderecoTipoField = value;
                this.RaisePropertyChanged("id_EnderecoTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int cd_EnderecoTipo {
            get {
                return this.cd_EnderecoTipoField;
            }
            set {
                this.cd_EnderecoTipoField = value;
                this.RaisePropertyChanged("cd_EnderecoTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string nm_EnderecoTipo {
            get {
                return this.nm_EnderecoTipoField;
            }
            set {
                this.nm_EnderecoTipoField = value;
                this.RaisePropertyChanged("nm_EnderecoTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string sg_EnderecoTipo {
            get {
                return this.sg_EnderecoTipoField;
            }
            set {
                this.sg_EnderecoTipoField = value;
                this.RaisePropertyChanged("sg_EnderecoTipo");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://usuario.example/")]
    public class Estado : ModelBase {
        
        private int id_EstadoField;
        
        private int id_PaisField;
        
        private string sg_EstadoField;
        
        private string nm_EstadoField;
        
        private decimal cd_EstadoSIAFIField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Estado {
            get {
                return this.id_EstadoField;
            }
            set {
                this.id_EstadoField = value;
                this.RaisePropertyChanged("id_Estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_Pais {
            get {
                return this.id_PaisField;
            }
            set {
                this.id_PaisField = value;
                this.RaisePropertyChanged("id_Pais");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string sg_Estado {
            get {
                return this.sg_EstadoField;
            }
            set {
                this.sg_EstadoField = value;
                this.RaisePropertyChanged("sg_Estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string nm_Estado {
            get {
                return this.nm_EstadoField;
            }
            set {
                this.nm_EstadoField = value;
                this.RaisePropertyChanged("nm_Estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal cd_EstadoSIAFI {
            get {
                return this.cd_EstadoSIAFIField;
            }
            set {
                this.cd_EstadoSIAFIField = value;
                this.RaisePropertyChanged("cd_EstadoSIAFI");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://usuario.example/")]
    public class Municipio : ModelBase {
        
        private int id_MunicipioField;
        
        private int id_EstadoField;
        
        private int cd_MunicipioField;
        
        private string nm_MunicipioField;
        
        private System.Nullable<decimal> cd_MunicipioIBGEField;
        
        private System.Nullable<decimal> cd_MunicipioSIAFIField;
        
        private System.Nullable<decimal> cd_MunicipioRAISField;
        
        private Estado estadoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Municipio {
            get {
                return this.id_MunicipioField;
            }
            set {
                this.id_MunicipioField = value;
                this.RaisePropertyChanged("id_Municipio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_Estado {
            get {
                return this.id_EstadoField;
            }
            set {
                this.id_EstadoField = value;
                this.RaisePropertyChanged("id_Estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int cd_Municipio {
            get {
                return this.cd_MunicipioField;
            }
            set {
                this.cd_MunicipioField = value;
                this.RaisePropertyChanged("cd_Municipio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string nm_Municipio {
            get {
                return this.nm_MunicipioField;
            }
            set {
                this.nm_MunicipioField = value;
                this.RaisePropertyChanged("nm_Municipio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<decimal> cd_MunicipioIBGE {
            get {
                return this.cd_MunicipioIBGEField;
            }
            set {
                this.cd_MunicipioIBGEField = value;
                this.RaisePropertyChanged("cd_MunicipioIBGE");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<decimal> cd_MunicipioSIAFI {
            get {
                return this.cd_MunicipioSIAFIField;
            }
            set {
                this.cd_MunicipioSIAFIField = value;
                this.RaisePropertyChanged("cd_MunicipioSIAFI");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<decimal> cd_MunicipioRAIS {
            get {
                return this.cd_MunicipioRAISField;
            }
            set {
                this.cd_MunicipioRAISField = value;
                this.RaisePropertyChanged("cd_MunicipioRAIS");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Estado Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
                this.RaisePropertyChanged("Estado");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://usuario.example/")]
    public class Bairro : ModelBase {
        
        private int id_BairroField;
        
        private int id_MunicipioField;
        
        private int cd_BairroField;
        
        private string nm_BairroField;
        
        private Municipio municipioField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Bairro {
            get {
                return this.id_BairroField;
            }
            set {
                this.id_BairroField = value;
                this.RaisePropertyChanged("id_Bairro");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_Municipio {
            get {
                return this.id_MunicipioField;
            }
            set {
                this.id_MunicipioField = value;
                this.RaisePropertyChanged("id_Municipio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int cd_Bairro {
            get {
                return this.cd_BairroField;
            }
            set {
                this.cd_BairroField = value;
                this.RaisePropertyChanged("cd_Bairro");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string nm_Bairro {
            get {
                return this.nm_BairroField;
            }
            set {
                this.nm_BairroField = value;
                this.RaisePropertyChanged("nm_Bairro");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Municipio Municipio {
            get {
                return this.municipioField;
            }
            set {
                this.municipioField = value;
                this.RaisePropertyChanged("Municipio");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://usuario.example/")]
    public class LogradouroTipo : ModelBase {
        
        private int id_LogradouroTipoField;
        
        private int cd_LogradouroTipoField;
        
        private string nm_LogradouroTipoField;
        
        private string sg_LogradouroTipoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_LogradouroTipo {
            get {
                return this.id_LogradouroTipoField;
            }
            set {
                this.id_LogradouroTipoField = value;
                this.RaisePropertyChanged("id_LogradouroTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int cd_LogradouroTipo {
            get {
                return this.cd_LogradouroTipoField;
            }
            set {
                this.cd_LogradouroTipoField = value;
                this.RaisePropertyChanged("cd_LogradouroTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string nm_LogradouroTipo {
            get {
                return this.nm_LogradouroTipoField;
            }
            set {
                this.nm_LogradouroTipoField = value;
                this.RaisePropertyChanged("nm_LogradouroTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string sg_LogradouroTipo {
            get {
                return this.sg_LogradouroTipoField;
            }
            set {
                this.sg_LogradouroTipoField = value;
                this.RaisePropertyChanged("sg_LogradouroTipo");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://usuario.example/")]
    public class Logradouro : ModelBase {
        
        private int id_LogradouroField;
        
        private int id_LogradouroTipoField;
        
        private decimal cd_LogradouroField;
        
        private string nm_LogradouroField;
        
        private string nm_LogradouroAntigoField;
        
        private System.Nullable<int> nr_LeiDecretoField;
        
        private System.Nullable<int> aa_LeiDecretoField;
        
        private string ds_LeiDecretoField;
        
        private LogradouroTipo logradouroTipoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Logradouro {
            get {
                return this.id_LogradouroField;
            }
            set {
                this.id_LogradouroField = value;
                this.RaisePropertyChanged("id_Logradouro");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_LogradouroTipo {
            get {
                return this.id_LogradouroTipoField;
            }
            set {
                this.id_LogradouroTipoField = value;
                this.RaisePropertyChanged("id_LogradouroTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal cd_Logradouro {
            get {
                return this.cd_LogradouroField;
            }
            set {
                this.cd_LogradouroField = value;
                this.RaisePropertyChanged("cd_Logradouro");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string nm_Logradouro {
            get {
                return this.nm_LogradouroField;
            }
            set {
                this.nm_LogradouroField = value;
                this.RaisePropertyChanged("nm_Logradouro");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string nm_LogradouroAntigo {
            get {
                return this.nm_LogradouroAntigoField;
            }
            set {
                this.nm_LogradouroAntigoField = value;
                this.RaisePropertyChanged("nm_LogradouroAntigo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<int> nr_LeiDecreto {
            get {
                return this.nr_LeiDecretoField;
            }
            set {
                this.nr_LeiDecretoField = value;
                this.RaisePropertyChanged("nr_LeiDecreto");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<int> aa_LeiDecreto {
            get {
                return this.aa_LeiDecretoField;
            }
            set {
                this.aa_LeiDecretoField = value;
                this.RaisePropertyChanged("aa_LeiDecreto");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ds_LeiDecreto {
            get {
                return this.ds_LeiDecretoField;
            }
            set {
                this.ds_LeiDecretoField = value;
                this.RaisePropertyChanged("ds_LeiDecreto");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public LogradouroTipo LogradouroTipo {
            get {
                return this.logradouroTipoField;
            }
            set {
                this.logradouroTipoField = value;
                this.RaisePropertyChanged("LogradouroTipo");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://usuario.example/")]
    public class Cep : ModelBase {
        
        private int id_CepField;
        
        private int id_LogradouroField;
        
        private int id_BairroField;
        
        private string nr_CepField;
        
        private bool fl_InconsistenteField;
        
        private Logradouro logradouroField;
        
        private Bairro bairroField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Cep {
            get {
                return this.id_CepField;
            }
            set {
                this.id_CepField = value;
                this.RaisePropertyChanged("id_Cep");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_Logradouro {
            get {
                return this.id_LogradouroField;
            }
            set {
                this.id_LogradouroField = value;
                this.RaisePropertyChanged("id_Logradouro");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int id_Bairro {
            get {
                return this.id_BairroField;
            }
            set {
                this.id_BairroField = value;
                this.RaisePropertyChanged("id_Bairro");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string nr_Cep {
            get {
                return this.nr_CepField;
            }
            set {
                this.nr_CepField = value;
                this.RaisePropertyChanged("nr_Cep");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool fl_Inconsistente {
            get {
                return this.fl_InconsistenteField;
            }
            set {
                this.fl_InconsistenteField = value;
                this.RaisePropertyChanged("fl_Inconsistente");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Logradouro Logradouro {
            get {
                return this.logradouroField;
            }
            set {
                this.logradouroField = value;
                this.RaisePropertyChanged("Logradouro");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public Bairro Bairro {
            get {
                return this.bairroField;
            }
            set {
                this.bairroField = value;
                this.RaisePropertyChanged("Bairro");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://usuario.example/")]
    public class PessoaEndereco : ModelBase {
        
        private int id_PessoaEnderecoField;
        
        private int id_EnderecoField;
        
        private int id_PessoaField;
        
        private string ds_NumeroField;
        
        private string ds_ComplementoField;
        
        private System.Nullable<int> nr_AndarField;
        
        private string ds_AptoField;
        
        private int id_EnderecoTipoField;
        
        private int id_CepField;
        
        private Cep cepField;
        
        private EnderecoTipo enderecoTipoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_PessoaEndereco {
            get {
                return this.id_PessoaEnderecoField;
            }
            set {
                this.id_PessoaEnderecoField = value;
                this.RaisePropertyChanged("id_PessoaEndereco");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_Endereco {
            get {
                return this.id_EnderecoField;
            }
            set {
                this.id_EnderecoField = value;
                this.RaisePropertyChanged("id_Endereco");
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
        public string ds_Numero {
            get {
                return this.ds_NumeroField;
            }
            set {
                this.ds_NumeroField = value;
                this.RaisePropertyChanged("ds_Numero");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ds_Complemento {
            get {
                return this.ds_ComplementoField;
            }
            set {
                this.ds_ComplementoField = value;
                this.RaisePropertyChanged("ds_Complemento");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<int> nr_Andar {
            get {
                return this.nr_AndarField;
            }
            set {
                this.nr_AndarField = value;
                this.RaisePropertyChanged("nr_Andar");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ds_Apto {
            get {
                return this.ds_AptoField;
            }
            set {
                this.ds_AptoField = value;
                this.RaisePropertyChanged("ds_Apto");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int id_EnderecoTipo {
            get {
                return this.id_EnderecoTipoField;
            }
            set {
                this.id_EnderecoTipoField = value;
                this.RaisePropertyChanged("id_EnderecoTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int id_Cep {
            get {
                return this.id_CepField;
            }
            set {
                this.id_CepField = value;
                this.RaisePropertyChanged("id_Cep");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public Cep Cep {
            get {
                return this.cepField;
            }
            set {
                this.cepField = value;
                this.RaisePropertyChanged("Cep");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public EnderecoTipo EnderecoTipo {
            get {
                return this.enderecoTipoField;
            }
            set {
                this.enderecoTipoField = value;
                this.RaisePropertyChanged("EnderecoTipo");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://usuario.example/")]
    public class PessoaDado : ModelBase {
        
        private int id_PessoaDadoField;
        
        private int id_PessoaField;
        
        private int id_EstadoCivilField;
        
        private System.Nullable<int> id_RacaCorField;
        
        private System.Nullable<int> id_EtniaField;
        
        private System.Nullable<decimal> nr_CPFResponsavelField;
        
        private string nm_MaeField;
        
        private string nm_PaiField;
        
        private string fl_SexoField;
        
        private string tp_SanguineoField;
        
        private string tp_RhesusField;
        
        private string fl_DoadorField;
        
        private System.Nullable<System.DateTime> dt_EntradaPaisField;
        
        private System.Nullable<System.DateTime> dt_NaturalizacaoField;
        
        private string nr_PortariaNaturalizacaoField;
        
        private string fl_AposentadoField;
        
        private System.Nullable<decimal> vl_RendaFamiliarField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_PessoaDado {
            get {
                return this.id_PessoaDadoField;
            }
            set {
                this.id_PessoaDadoField = value;
                this.RaisePropertyChanged("id_PessoaDado");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int id_EstadoCivil {
            get {
                return this.id_EstadoCivilField;
            }
            set {
                this.id_EstadoCivilField = value;
                this.RaisePropertyChanged("id_EstadoCivil");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<int> id_RacaCor {
            get {
                return this.id_RacaCorField;
            }
            set {
                this.id_RacaCorField = value;
                this.RaisePropertyChanged("id_RacaCor");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<int> id_Etnia {
            get {
                return this.id_EtniaField;
            }
            set {
                this.id_EtniaField = value;
                this.RaisePropertyChanged("id_Etnia");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<decimal> nr_CPFResponsavel {
            get {
                return this.nr_CPFResponsavelField;
            }
            set {
                this.nr_CPFResponsavelField = value;
                this.RaisePropertyChanged("nr_CPFResponsavel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string nm_Mae {
            get {
                return this.nm_MaeField;
            }
            set {
                this.nm_MaeField = value;
                this.RaisePropertyChanged("nm_Mae");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string nm_Pai {
            get {
                return this.nm_PaiField;
            }
            set {
                this.nm_PaiField = value;
                this.RaisePropertyChanged("nm_Pai");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string fl_Sexo {
            get {
                return this.fl_SexoField;
            }
            set {
                this.fl_SexoField = value;
                this.RaisePropertyChanged("fl_Sexo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string tp_Sanguineo {
            get {
                return this.tp_SanguineoField;
            }
            set {
                this.tp_SanguineoField = value;
                this.RaisePropertyChanged("tp_Sanguineo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string tp_Rhesus {
            get {
                return this.tp_RhesusField;
            }
            set {
                this.tp_RhesusField = value;
                this.RaisePropertyChanged("tp_Rhesus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string fl_Doador {
            get {
                return this.fl_DoadorField;
            }
            set {
                this.fl_DoadorField = value;
                this.RaisePropertyChanged("fl_Doador");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public System.Nullable<System.DateTime> dt_EntradaPais {
            get {
                return this.dt_EntradaPaisField;
            }
            set {
                this.dt_EntradaPaisField = value;
                this.RaisePropertyChanged("dt_EntradaPais");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<System.DateTime> dt_Naturalizacao {
            get {
                return this.dt_NaturalizacaoField;
            }
            set {
                this.dt_NaturalizacaoField = value;
                this.RaisePropertyChanged("dt_Naturalizacao");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string nr_PortariaNaturalizacao {
            get {
                return this.nr_PortariaNaturalizacaoField;
            }
            set {
                this.nr_PortariaNaturalizacaoField = value;
                this.RaisePropertyChanged("nr_PortariaNaturalizacao");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string fl_Aposentado {
            get {
                return this.fl_AposentadoField;
            }
            set {
                this.fl_AposentadoField = value;
                this.RaisePropertyChanged("fl_Aposentado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public System.Nullable<decimal> vl_RendaFamiliar {
            get {
                return this.vl_RendaFamiliarField;
            }
            set {
                this.vl_RendaFamiliarField = value;
                this.RaisePropertyChanged("vl_RendaFamiliar");
            }
        }
    }
}
