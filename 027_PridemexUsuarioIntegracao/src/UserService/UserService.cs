using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Pridemex.Usuario.Integracao.UserService
{
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlInclude(typeof(GrupoUsuario))]
    [XmlInclude(typeof(UsuarioPermissao))]
    [XmlInclude(typeof(PermissaoTipo))]
    [XmlInclude(typeof(TelaPermissaoTipo))]
    [XmlInclude(typeof(Roteamento))]
    [XmlInclude(typeof(Tela))]
    [XmlInclude(typeof(PessoaFoto))]
    [XmlInclude(typeof(PessoaTipo))]
    [XmlInclude(typeof(TelefoneTipo))]
    [XmlInclude(typeof(Telefone))]
    [XmlInclude(typeof(PessoaTelefone))]
    [XmlInclude(typeof(DocumentoTipo))]
    [XmlInclude(typeof(DocumentoTipoAtributo))]
    [XmlInclude(typeof(Bairro))]
    [XmlInclude(typeof(DocumentoAtributoTipo))]
    [XmlInclude(typeof(DocumentoAtributo))]
    [XmlInclude(typeof(Documento))]
    [XmlInclude(typeof(ContatoTipo))]
    [XmlInclude(typeof(Contato))]
    [XmlInclude(typeof(PessoaContato))]
    [XmlInclude(typeof(EnderecoTipo))]
    [XmlInclude(typeof(Estado))]
    [XmlInclude(typeof(Municipio))]
    [XmlInclude(typeof(UsuarioGrupo))]
    [XmlInclude(typeof(LogradouroTipo))]
    [XmlInclude(typeof(Logradouro))]
    [XmlInclude(typeof(Cep))]
    [XmlInclude(typeof(PessoaEndereco))]
    [XmlInclude(typeof(PessoaDado))]
    [XmlInclude(typeof(Pessoa))]
    [XmlInclude(typeof(UnidadeGestora))]
    [XmlInclude(typeof(Sistema))]
    [XmlInclude(typeof(Usuario))]
    [XmlInclude(typeof(UsuarioAtalho))]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [XmlType(Namespace = "http://pridemex.usuario.com.br/")]
    public class ModelBase : INotifyPropertyChanged
    {
        private char? cd_SrField;

        private string cd_ControleField;

        private string nm_UsuBloqField;

        private DateTime? dt_UsuBloqField;

        private DateTime? dt_SrField;

        [XmlElement(IsNullable = true, Order = 0)]
        public char? cd_Sr
        {
            get
            {
                return cd_SrField;
            }
            set
            {
                cd_SrField = value;
                RaisePropertyChanged("cd_Sr");
            }
        }

        [XmlElement(Order = 1)]
        public string cd_Controle
        {
            get
            {
                return cd_ControleField;
            }
            set
            {
                cd_ControleField = value;
                RaisePropertyChanged("cd_Controle");
            }
        }

        [XmlElement(Order = 2)]
        public string nm_UsuBloq
        {
            get
            {
                return nm_UsuBloqField;
            }
            set
            {
                nm_UsuBloqField = value;
                RaisePropertyChanged("nm_UsuBloq");
            }
        }

        [XmlElement(IsNullable = true, Order = 3)]
        public DateTime? dt_UsuBloq
        {
            get
            {
                return dt_UsuBloqField;
            }
            set
            {
                dt_UsuBloqField = value;
                RaisePropertyChanged("dt_UsuBloq");
            }
        }

        [XmlElement(IsNullable = true, Order = 4)]
        public DateTime? dt_Sr
        {
            get
            {
                return dt_SrField;
            }
            set
            {
                dt_SrField = value;
                RaisePropertyChanged("dt_Sr");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [XmlType(Namespace = "http://pridemex.usuario.com.br/")]
    public class UsuarioAtalho : ModelBase
    {
        private int id_UsuarioAtalhoField;

        private int id_TelaField;

        private string id_UsuarioField;

        private Usuario usuarioField;

        private Tela telaField;

        [XmlElement(Order = 0)]
        public int id_UsuarioAtalho
        {
            get
            {
                return id_UsuarioAtalhoField;
            }
            set
            {
                id_UsuarioAtalhoField = value;
                RaisePropertyChanged("id_UsuarioAtalho");
            }
        }

        [XmlElement(Order = 1)]
        public int id_Tela
        {
            get
            {
                return id_TelaField;
            }
            set
            {
                id_TelaField = value;
                RaisePropertyChanged("id_Tela");
            }
        }

        [XmlElement(Order = 2)]
        public string id_Usuario
        {
            get
            {
                return id_UsuarioField;
            }
            set
            {
                id_UsuarioField = value;
                RaisePropertyChanged("id_Usuario");
            }
        }

        [XmlElement(Order = 3)]
        public Usuario usuario
        {
            get
            {
                return usuarioField;
            }
            set
            {
                usuarioField = value;
                RaisePropertyChanged("usuario");
            }
        }

        [XmlElement(Order = 4)]
        public Tela tela
        {
            get
            {
                return telaField;
            }
            set
            {
                telaField = value;
                RaisePropertyChanged("tela");
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [XmlType(Namespace = "http://pridemex.usuario.com.br/")]
    public class Usuario : ModelBase
    {
        private string bloqueadoField;

        private string id_UsuarioField;

        private int? id_UnidadeGestoraField;

        private int? id_SistemaField;

        private int cd_UsuarioField;

        private string nm_UsuarioField;

        private byte[] im_UsuarioField;

        private string nm_AplicacaoField;

        private string ww_EmailField;

        private string ds_ComentarioField;

        private string pw_SenhaField;

        private string pw_PerguntaField;

        private string pw_RespostaField;

        private int? fl_EstaAprovadoField;

        private DateTime? dt_UltimaAtividadeField;

        private DateTime? dt_UltimoLoginField;

        private DateTime? dt_UltimaAlteracaoSenhaField;

        private DateTime? dt_CriacaoField;

        private int? fl_EstaOnLineField;

        private int? fl_EstaDesativadoField;

        private DateTime? dt_UltimaDataDesativamentoField;

        private int? nr_TentativaSenhaFalhadaField;

        private DateTime? dt_TentativaSenhaFalhadaField;

        private int? nr_TentativaRespostaSenhaFalhadaField;

        private DateTime? dt_TentativaRespostaSenhaFalhadaField;

        private Sistema sistemaField;

        private UnidadeGestora unidadeGestoraField;

        [XmlElement(Order = 0)]
        public string Bloqueado
        {
            get
            {
                return bloqueadoField;
            }
            set
            {
                bloqueadoField = value;
                RaisePropertyChanged("Bloqueado");
            }
        }

        [XmlElement(Order = 1)]
        public string id_Usuario
        {
            get
            {
                return id_UsuarioField;
            }
            set
            {
                id_UsuarioField = value;
                RaisePropertyChanged("id_Usuario");
            }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public int? id_UnidadeGestora
        {
            get
            {
                return id_UnidadeGestoraField;
            }
            set
            {
                id_UnidadeGestoraField = value;
                RaisePropertyChanged("id_UnidadeGestora");
            }
        }

        [XmlElement(IsNullable = true, Order = 3)]
        public int? id_Sistema
        {
            get
            {
                return id_SistemaField;
            }
            set
            {
                id_SistemaField = value;
                RaisePropertyChanged("id_Sistema");
            }
        }

        [XmlElement(Order = 4)]
        public int cd_Usuario
        {
            get
            {
                return cd_UsuarioField;
            }
            set
            {
                cd_UsuarioField = value;
                RaisePropertyChanged("cd_Usuario");
            }
        }

        [XmlElement(Order = 5)]
        public string nm_Usuario
        {
            get
            {
                return nm_UsuarioField;
            }
            set
            {
                nm_UsuarioField = value;
                RaisePropertyChanged("nm_Usuario");
            }
        }

        [XmlElement(DataType = "base64Binary", Order = 6)]
        public byte[] im_Usuario
        {
            get
            {
                return im_UsuarioField;
            }
            set
            {
                im_UsuarioField = value;
                RaisePropertyChanged("im_Usuario");
            }
        }

        [XmlElement(Order = 7)]
        public string nm_Aplicacao
        {
            get
            {
                return nm_AplicacaoField;
            }
            set
            {
                nm_AplicacaoField = value;
                RaisePropertyChanged("nm_Aplicacao");
            }
        }

        [XmlElement(Order = 8)]
        public string ww_Email
        {
            get
            {
                return ww_EmailField;
            }
            set
            {
                ww_EmailField = value;
                RaisePropertyChanged("ww_Email");
            }
        }

        [XmlElement(Order = 9)]
        public string ds_Comentario
        {
            get
            {
                return ds_ComentarioField;
            }
            set
            {
                ds_ComentarioField = value;
                RaisePropertyChanged("ds_Comentario");
            }
        }

        [XmlElement(Order = 10)]
        public string pw_Senha
        {
            get
            {
                return pw_SenhaField;
            }
            set
            {
                pw_SenhaField = value;
                RaisePropertyChanged("pw_Senha");
            }
        }

        [XmlElement(Order = 11)]
        public string pw_Pergunta
        {
            get
            {
                return pw_PerguntaField;
            }
            set
            {
                pw_PerguntaField = value;
                RaisePropertyChanged("pw_Pergunta");
            }
        }

        [XmlElement(Order = 12)]
        public string pw_Resposta
        {
            get
            {
                return pw_RespostaField;
            }
            set
            {
                pw_RespostaField = value;
                RaisePropertyChanged("pw_Resposta");
            }
        }

        [XmlElement(IsNullable = true, Order = 13)]
        public int? fl_EstaAprovado
        {
            get
            {
                return fl_EstaAprovadoField;
            }
            set
            {
                fl_EstaAprovadoField = value;
                RaisePropertyChanged("fl_EstaAprovado");
            }
        }

        [XmlElement(IsNullable = true, Order = 14)]
        public DateTime? dt_UltimaAtividade
        {
            get
            {
                return dt_UltimaAtividadeField;
            }
            set
            {
                dt_UltimaAtividadeField = value;
                RaisePropertyChanged("dt_UltimaAtividade");
            }
        }

        [XmlElement(IsNullable = true, Order = 15)]
        public DateTime? dt_UltimoLogin
        {
            get
            {
                return dt_UltimoLoginField;
            }
            set
            {
                dt_UltimoLoginField = value;
                RaisePropertyChanged("dt_UltimoLogin");
            }
        }

        [XmlElement(IsNullable = true, Order = 16)]
        public DateTime? dt_UltimaAlteracaoSenha
        {
            get
            {
                return dt_UltimaAlteracaoSenhaField;
            }
            set
            {
                dt_UltimaAlteracaoSenhaField = value;
                RaisePropertyChanged("dt_UltimaAlteracaoSenha");
            }
        }

        [XmlElement(IsNullable = true, Order = 17)]
        public DateTime? dt_Criacao
        {
            get
            {
                return dt_CriacaoField;
            }
            set
            {
                dt_CriacaoField = value;
                RaisePropertyChanged("dt_Criacao");
            }
        }

        [XmlElement(IsNullable = true, Order = 18)]
        public int? fl_EstaOnLine
        {
            get
            {
                return fl_EstaOnLineField;
            }
            set
            {
                fl_EstaOnLineField = value;
                RaisePropertyChanged("fl_EstaOnLine");
            }
        }

        [XmlElement(IsNullable = true, Order = 19)]
        public int? fl_EstaDesativado
        {
            get
            {
                return fl_EstaDesativadoField;
            }
            set
            {
                fl_EstaDesativadoField = value;
                RaisePropertyChanged("fl_EstaDesativado");
            }
        }

        [XmlElement(IsNullable = true, Order = 20)]
        public DateTime? dt_UltimaDataDesativamento
        {
            get
            {
                return dt_UltimaDataDesativamentoField;
            }
            set
            {
                dt_UltimaDataDesativamentoField = value;
                RaisePropertyChanged("dt_UltimaDataDesativamento");
            }
        }

        [XmlElement(IsNullable = true, Order = 21)]
        public int? nr_TentativaSenhaFalhada
        {
            get
            {
                return nr_TentativaSenhaFalhadaField;
            }
            set
            {
                nr_TentativaSenhaFalhadaField = value;
                RaisePropertyChanged("nr_TentativaSenhaFalhada");
            }
        }

        [XmlElement(IsNullable = true, Order = 22)]
        public DateTime? dt_TentativaSenhaFalhada
        {
            get
            {
                return dt_TentativaSenhaFalhadaField;
            }
            set
            {
                dt_TentativaSenhaFalhadaField = value;
                RaisePropertyChanged("dt_TentativaSenhaFalhada");
            }
        }

        [XmlElement(IsNullable = true, Order = 23)]
        public int? nr_TentativaRespostaSenhaFalhada
        {
            get
            {
                return nr_TentativaRespostaSenhaFalhadaField;
            }
            set
            {
                nr_TentativaRespostaSenhaFalhadaField = value;
                RaisePropertyChanged("nr_TentativaRespostaSenhaFalhada");
            }
        }

        [XmlElement(IsNullable = true, Order = 24)]
        public DateTime? dt_TentativaRespostaSenhaFalhada
        {
            get
            {
                return dt_TentativaRespostaSenhaFalhadaField;
            }
            set
            {
                dt_TentativaRespostaSenhaFalhadaField = value;
                RaisePropertyChanged("dt_TentativaRespostaSenhaFalhada");
            }
        }

        [XmlElement(Order = 25)]
        public Sistema sistema
        {
            get
            {
                return sistemaField;
            }
            set
            {
                sistemaField = value;
                RaisePropertyChanged("sistema");
            }
        }

        [XmlElement(Order = 26)]
        public UnidadeGestora UnidadeGestora
        {
            get
            {
                return unidadeGestoraField;
            }
            set
            {
                unidadeGestoraField = value;
                RaisePropertyChanged("UnidadeGestora");
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [XmlType(Namespace = "http://pridemex.usuario.com.br/")]
    public class Sistema : ModelBase
    {
        private int id_SistemaField;

        private string nm_SistemaField;

        private string sg_SistemaField;

        [XmlElement(Order = 0)]
        public int id_Sistema
        {
            get
            {
                return id_SistemaField;
            }
            set
            {
                id_SistemaField = value;
                RaisePropertyChanged("id_Sistema");
            }
        }

        [XmlElement(Order = 1)]
        public string nm_Sistema
        {
            get
            {
                return nm_SistemaField;
            }
            set
            {
                nm_SistemaField = value;
                RaisePropertyChanged("nm_Sistema");
            }
        }

        [XmlElement(Order = 2)]
        public string sg_Sistema
        {
            get
            {
                return sg_SistemaField;
            }
            set
            {
                sg_SistemaField = value;
                RaisePropertyChanged("sg_Sistema");
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [XmlType(Namespace = "http://pridemex.usuario.com.br/")]
    public class UIDataItemOfUsuarioPermissao : INotifyPropertyChanged
    {
        private string tempIdField;

        private UsuarioPermissao itemField;

        private UIEstadoItem estadoItemField;

        [XmlElement(Order = 0)]
        public string TempId
        {
            get
            {
                return tempIdField;
            }
            set
            {
                tempIdField = value;
                RaisePropertyChanged("TempId");
            }
        }

        [XmlElement(Order = 1)]
        public UsuarioPermissao Item
        {
            get
            {
                return itemField;
            }
            set
            {
                itemField = value;
                RaisePropertyChanged("Item");
            }
        }

        [XmlElement(Order = 2)]
        public UIEstadoItem EstadoItem
        {
            get
            {
                return estadoItemField;
            }
            set
            {
                estadoItemField = value;
                RaisePropertyChanged("EstadoItem");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [XmlType(Namespace = "http://pridemex.usuario.com.br/")]
    public class UsuarioPermissao : ModelBase
    {
        private int id_UsuarioPermissaoField;

        private string id_UsuarioField;

        private int id_TelaField;

        private int id_PermissaoTipoField;

        private int fl_PermitidoField;

        private Usuario usuarioField;

        private Tela telaField;

        private Roteamento roteamentoField;

        private PermissaoTipo permissaoTipoField;

        private TelaPermissaoTipo telaPermissaoTipoField;

        [XmlElement(Order = 0)]
        public int id_UsuarioPermissao
        {
            get
            {
                return id_UsuarioPermissaoField;
            }
            set
            {
                id_UsuarioPermissaoField = value;
                RaisePropertyChanged("id_UsuarioPermissao");
            }
        }

        [XmlElement(Order = 1)]
        public string id_Usuario
        {
            get
            {
                return id_UsuarioField;
            }
            set
            {
                id_UsuarioField = value;
                RaisePropertyChanged("id_Usuario");
            }
        }

        [XmlElement(Order = 2)]
        public int id_Tela
        {
            get
            {
                return id_TelaField;
            }
            set
            {
                id_TelaField = value;
                RaisePropertyChanged("id_Tela");
            }
        }

        [XmlElement(Order = 3)]
        public int id_PermissaoTipo
        {
            get
            {
                return id_PermissaoTipoField;
            }
            set
            {
                id_PermissaoTipoField = value;
                RaisePropertyChanged("id_PermissaoTipo");
            }
        }

        [XmlElement(Order = 4)]
        public int fl_Permitido
        {
            get
            {
                return fl_PermitidoField;
            }
            set
            {
                fl_PermitidoField = value;
                RaisePropertyChanged("fl_Permitido");
            }
        }

        [XmlElement(Order = 5)]
        public Usuario usuario
        {
            get
            {
                return usuarioField;
            }
            set
            {
                usuarioField = value;
                RaisePropertyChanged("usuario");
            }
        }

        [XmlElement(Order = 6)]
        public Tela tela
        {
            get
            {
                return telaField;
            }
            set
            {
                telaField = value;
                RaisePropertyChanged("tela");
            }
        }

        [XmlElement(Order = 7)]
        public Roteamento roteamento
        {
            get
            {
                return roteamentoField;
            }
            set
            {
                roteamentoField = value;
                RaisePropertyChanged("roteamento");
            }
        }

        [XmlElement(Order = 8)]
        public PermissaoTipo permissaoTipo
        {
            get
            {
                return permissaoTipoField;
            }
            set
            {
                permissaoTipoField = value;
                RaisePropertyChanged("permissaoTipo");
            }
        }

        [XmlElement(Order = 9)]
        public TelaPermissaoTipo telaPermissaoTipo
        {
            get
            {
                return telaPermissaoTipoField;
            }
            set
            {
                telaPermissaoTipoField = value;
                RaisePropertyChanged("telaPermissaoTipo");
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [XmlType(Namespace = "http://pridemex.usuario.com.br/")]
    public class Tela : ModelBase
    {
        private int id_TelaField;

        private int id_SistemaField;

        private int cd_TelaField;

        private string nm_TelaField;

        private string nm_RoleField;

        private string ds_TelaField;

        private string nm_FormField;

        private int cd_TelaParenteField;

        private string fl_StatusField;

        private string fl_MenuField;

        private int nr_OrdemField;

        private bool acessoMASTERField;

        private int[] nr_FaseField;

        [XmlElement(Order = 0)]
        public int id_Tela
        {
            get
            {
                return id_TelaField;
            }
            set
            {
                id_TelaField = value;
                RaisePropertyChanged("id_Tela");
            }
        }

        [XmlElement(Order = 1)]
        public int id_Sistema
        {
            get
            {
                return id_SistemaField;
            }
            set
            {
                id_SistemaField = value;
                RaisePropertyChanged("id_Sistema");
            }
        }

        [XmlElement(Order = 2)]
        public int cd_Tela
        {
            get
            {
                return cd_TelaField;
            }
            set
            {
                cd_TelaField = value;
                RaisePropertyChanged("cd_Tela");
            }
        }

        [XmlElement(Order = 3)]
        public string nm_Tela
        {
            get
            {
                return nm_TelaField;
            }
            set
            {
                nm_TelaField = value;
                RaisePropertyChanged("nm_Tela");
            }
        }

        [XmlElement(Order = 4)]
        public string nm_Role
        {
            get
            {
                return nm_RoleField;
            }
            set
            {
                nm_RoleField = value;
                RaisePropertyChanged("nm_Role");
            }
        }

        [XmlElement(Order = 5)]
        public string ds_Tela
        {
            get
            {
                return ds_TelaField;
            }
            set
            {
                ds_TelaField = value;
                RaisePropertyChanged("ds_Tela");
            }
        }

        [XmlElement(Order = 6)]
        public string nm_Form
        {
            get
            {
                return nm_FormField;
            }
            set
            {
                nm_FormField = value;
                RaisePropertyChanged("nm_Form");
            }
        }

        [XmlElement(Order = 7)]
        public int cd_TelaParente
        {
            get
            {
                return cd_TelaParenteField;
            }
            set
            {
                cd_TelaParenteField = value;
                RaisePropertyChanged("cd_TelaParente");
            }
        }

        [XmlElement(Order = 8)]
        public string fl_Status
        {
            get
            {
                return fl_StatusField;
            }
            set
            {
                fl_StatusField = value;
                RaisePropertyChanged("fl_Status");
            }
        }

        [XmlElement(Order = 9)]
        public string fl_Menu
        {
            get
            {
                return fl_MenuField;
            }
            set
            {
                fl_MenuField = value;
                RaisePropertyChanged("fl_Menu");
            }
        }

        [XmlElement(Order = 10)]
        public int nr_Ordem
        {
            get
            {
                return nr_OrdemField;
            }
            set
            {
                nr_OrdemField = value;
                RaisePropertyChanged("nr_Ordem");
            }
        }

        [XmlElement(Order = 11)]
        public bool acessoMASTER
        {
            get
            {
                return acessoMASTERField;
            }
            set
            {
                acessoMASTERField = value;
                RaisePropertyChanged("acessoMASTER");
            }
        }

        [XmlArray(Order = 12)]
        public int[] nr_Fase
        {
            get
            {
                return nr_FaseField;
            }
            set
            {
                nr_FaseField = value;
                RaisePropertyChanged("nr_Fase");
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [XmlType(Namespace = "http://pridemex.usuario.com.br/")]
    public class Roteamento : ModelBase
    {
        private string id_RoteamentoField;

        private string nm_RoteamentoField;

        private string nm_URLField;

        private string nm_ArquivoFisicoField;

        private int id_SistemaField;

        [XmlElement(Order = 0)]
        public string id_Roteamento
        {
            get
            {
                return id_RoteamentoField;
            }
            set
            {
                id_RoteamentoField = value;
                RaisePropertyChanged("id_Roteamento");
            }
        }

        [XmlElement(Order = 1)]
        public string nm_Roteamento
        {
            get
            {
                return nm_RoteamentoField;
            }
            set
            {
                nm_RoteamentoField = value;
                RaisePropertyChanged("nm_Roteamento");
            }
        }

        [XmlElement(Order = 2)]
        public string nm_URL
        {
            get
            {
                return nm_URLField;
            }
            set
            {
                nm_URLField = value;
                RaisePropertyChanged("nm_URL");
            }
        }

        [XmlElement(Order = 3)]
        public string nm_ArquivoFisico
        {
            get
            {
                return nm_ArquivoFisicoField;
            }
            set
            {
                nm_ArquivoFisicoField = value;
                RaisePropertyChanged("nm_ArquivoFisico");
            }
        }

        [XmlElement(Order = 4)]
        public int id_Sistema
        {
            get
            {
                return id_SistemaField;
            }
            set
            {
                id_SistemaField = value;
                RaisePropertyChanged("id_Sistema");
            }
        }
    }
}
