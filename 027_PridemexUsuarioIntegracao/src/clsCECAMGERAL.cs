using System;
using System.Configuration.Provider;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.Security;
using Pridemex.Usuario.Integracao.UserService;
using System.Reflection;

namespace Pridemex.Usuario.Integracao
{
    /// <summary>
    /// Classe que mantém em uma variável estática todas as informações que serão acessadas por toda a aplicação
    /// </summary>
    public class clsPRIDEMEXGeral
    {
        /// <summary>
        /// Objeto de Integração do usuário
        /// </summary>
        private static clsGeralIntegracaoUsuario _integracaoUsuario;

        /// <summary>
        /// Propriedade para poder manter o objeto instanciado
        /// </summary>
        private static clsGeralIntegracaoUsuario integracaoUsuario
        {
            get
            {
                // The lazy creation is not locked; concurrent first requests may each create an
                // instance and the last assignment wins.
                if (_integracaoUsuario == null)
                {
                    _integracaoUsuario = new clsGeralIntegracaoUsuario();
                }
                return _integracaoUsuario;
            }
        }

        /// <summary>
        /// Variável CECAMGERAL que mantém informações do cliente, usuário e outras informações em todo o front-end da aplicação, sendo acessada em qualquer lugar por clsPRIDEMEXGeral.CECAMGERAL
        /// </summary>
        public static clsGeral CECAMGERAL
        {
            get
            {
                // Usa a variável de sessão que tem informações de usuário, produto, etc
                var geral = (clsGeral)HttpContext.Current.Session["CECAMGERAL"];

                // For the "CONT" system no user or permission lookup runs here, so usuarioLogado
                // and listadePermissoes stay as they were stored in session, possibly null.
                if (SIGLA_SISTEMA_CORRENTE != "CONT")
                {
                    // Informa se o usuário está autenticado
                    bool usuarioAutenticado = HttpContext.Current.User.Identity.IsAuthenticated;

                    // Pega o nome do usuário autenticado
                    string nmUsuario = usuarioAutenticado ? HttpContext.Current.User.Identity.Name : String.Empty;

                    // The user is loaded at most once per session: the lookup runs only while
                    // usuarioLogado is still null, and only when a session object already exists;
                    // a null session value is returned as null without creating one.
                    if ((usuarioAutenticado) && (geral != null) && (geral.usuarioLogado == null))
                    {
                        // Pega as informações do usuário logado pelo nome
                        geral.usuarioLogado = integracaoUsuario.GetUser(new UserService.Usuario() { nm_Usuario = nmUsuario, nm_Aplicacao = "PRIDEMEX" });
                    }

                    // Pega todas as permissões para determinado usuário em determinado sistema
                    if ((geral != null) && (geral.usuarioLogado != null) && (geral.listadePermissoes == null))
                    {
                        // Permissions depend on usuarioLogado, so this must run after the user
                        // lookup above. ID_SISTEMA_CORRENTE is cast from int?, so if no system
                        // matches the current acronym this throws instead of passing null.
                        geral.listadePermissoes = integracaoUsuario.ListarPermissoesPorUsuario(geral.usuarioLogado.nm_Usuario, null, null, (int)ID_SISTEMA_CORRENTE);
                    }
                }

                // Callers of the properties below dereference this result directly, so they throw
                // when the session holds no clsGeral.
                return geral;
            }
            set
            {
                // Seta a variável de sessão que tem informações de usuário, produto, etc
                HttpContext.Current.Session["CECAMGERAL"] = value;
            }
        }

        /// <summary>
        /// Propriedade para retornar o código SISCAT do cliente
        /// <remarks>Obs.: Muito utilizado em tags de GA (Analytics)</remarks>
        /// </summary>
        public static int CODIGO_PRIDEMEX
        {
            get
            {
                clsGeral geral = CECAMGERAL;

                // The client code comes from the session parametroDat; there is no null check
                // here.
                return geral.parametroDat.Codigo;
            }
        }
        
        /// <summary>
        /// Retorna o código do cliente SISCAT criptografado
        /// </summary>
        public static string CODIGO_PRIDEMEX_CRIPTO
        {
            get
            {
                clsGeral geral = CECAMGERAL;

                // A new HMACSHA1 and a fresh read of web.config are made on every get; nothing is
                // cached between calls.
                var hmac = new HMACSHA1();

                // The HMAC key is the application's machineKey validationKey, read as hex pairs: a
                // 128-character key gives 64 key bytes. The same code signed on another
                // application or server with a different validationKey yields a different value.
                var config = WebConfigurationManager.OpenWebConfiguration(HostingEnvironment.ApplicationVirtualPath);
                var machineKey = (MachineKeySection)config.GetSection("system.web/machineKey");

                var length = machineKey.ValidationKey.Length / 2;
                var buff = new byte[length];

                for (int i = 0; i < buff.Length; i++)
                    buff[i] = Convert.ToByte(machineKey.ValidationKey.Substring(i * 2, 2), 16);

                hmac.Key = buff;

                // The code is hashed as its UTF-16 text, so any consumer that checks this value
                // must hash the same decimal string with Encoding.Unicode and the same key to
                // match.
                string valorCodigoCripto = Convert.ToBase64String(hmac.ComputeHash(Encoding.Unicode.GetBytes(geral.parametroDat.Codigo.ToString())));

                return valorCodigoCripto;
            }
        }

        /// <summary>
        /// Propriedade para retornar o nome (razão) social do cliente
        /// <remarks>Obs.: Muito utilizado em tags de GA (Analytics)</remarks>
        /// </summary>
        public static string NOME_CLIENTE
        {
            get
            {
                clsGeral geral = CECAMGERAL;

                return geral.parametroDat.Nome;
            }
        }

        /// <summary>
        /// Propriedade para retornar a cidade do cliente
        /// <remarks>Obs.: Muito utilizado em tags de GA (Analytics)</remarks>
        /// </summary>
        public static string CIDADE_CLIENTE
        {
            get
            {
                clsGeral geral = CECAMGERAL;

                return geral.parametroDat.Cidade;
            }
        }

        /// <summary>
        /// Retorna o ID referente à cidade do cliente
        /// </summary>
        public static int ID_CIDADE_CLIENTE
        {
            get
            {
                // Each access opens a new service and resolves the id from the client city name,
                // so it depends on CECAMGERAL having a loaded parametroDat.
                var serv = new UsuarioService();
                var chanel = serv.Channel;

                return chanel.ObterIdPorNomeMunicipio(CIDADE_CLIENTE);
            }
        }

        /// <summary>
        /// Propriedade para retornar o estado (unidade de federação) do cliente
        /// <remarks>Obs.: Muito utilizado em tags de GA (Analytics)</remarks>
        /// </summary>
        public static string ESTADO_CLIENTE
        {
            get
            {
                clsGeral geral = CECAMGERAL;

                return geral.parametroDat.Estado;
            }
        }

        /// <summary>
        /// Retorna a sigla correspondente ao Sistema corrente
        /// </summary>
        public static string SIGLA_SISTEMA_CORRENTE
        {
            get
            {
                // Throws if the "SIGLASISTEMA" application entry has not been set, and every
                // property that goes through CECAMGERAL depends on it.
                return HttpContext.Current.Application["SIGLASISTEMA"].ToString();
            }
        }

        /// <summary>
        /// Retorna a sigla correspondente ao departamento corrente do Sistema corrente
        /// </summary>
        public static string SIGLA_DEPARTAMENTO_CORRENTE
        {
            get
            {
                // Unknown acronyms map to an empty string rather than throwing.
                switch (SIGLA_SISTEMA_CORRENTE)
                {
                    case "IPTU":
                        return "TRIB";
                    case "ISS":
                        return "TRIB";
                    case "SANE":
                        return "TRIB";
                    case "CEMI":
                        return "TRIB";
                    case "CONT":
                        return "CONT";
                    case "FOLH":
                        return "FOLH";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Propriedade para recuperar o nome do sistema corrente.
        /// <remarks>Obs.: Muito utilizado nos cabeçalhos da página e na página Home quando sem acesso.</remarks>
        /// </summary>
        public static string NOME_SISTEMA_CORRENTE
        {
            get
            {
                clsGeral geral = CECAMGERAL;

                return geral.nomeSistemaCorrente;
            }
        }

        /// <summary>
        /// Propriedade para recuperar o ID do sistema corrente.
        /// </summary>
        public static int? ID_SISTEMA_CORRENTE
        {
            get
            {
                {
                    // A new integration object and a lookup by acronym run on every access, and
                    // CECAMGERAL calls this when it loads permissions.
                    clsGeralIntegracaoUsuario integracao = new clsGeralIntegracaoUsuario();

                    var sistema = integracao.ObterSistemaPorSigla(SIGLA_SISTEMA_CORRENTE);

                    return sistema != null ? (int?)sistema.id_Sistema : null;
                }
            }
        }

        /// <summary>
        /// Propriedade para recuperar os dados do usuário logado no sistema corrente.
        /// </summary>
        public static Pridemex.Usuario.Integracao.UserService.Usuario DADOS_USUARIO
        {
            get
            {
                clsGeral geral = CECAMGERAL;

                // This may be null when the user is not authenticated or the system is "CONT".
                return geral.usuarioLogado;
            }
        }

        /// <summary>
        /// Propriedade para recuperar o nome do arquivo de Relatório referente a um Programa
        /// </summary>
        public static string RELATORIOGRUPO
        {
            get
            {
                // GetCallingAssembly returns the assembly that called this getter, so the result
                // changes with the caller; for example a caller named "X.UI.Web" yields
                // "X.Relatorio".
                Assembly thisAssem = Assembly.GetCallingAssembly();
                AssemblyName thisAssemName = thisAssem.GetName();
                return thisAssemName.Name.Replace("UI.Web", "")+"Relatorio";

            }
        }
    }


    /// <summary>
    /// Esta classe PRIDEMEXMembershipUser estende a classe padrão MembershipUser para adicionar campos especiais de nossa base da dados (Id_UnidadeGestora, ImagemUsuario)
    /// </summary>
    public class PRIDEMEXMembershipUser : MembershipUser
    {
        /// <summary>
        /// valor do campo Id_UnidadeGestora de nosso banco de dados
        /// </summary>
        private int _idUnidadeGestora;

        /// <summary>
        /// valor do campo Id_UnidadeGestora de nosso banco de dados
        /// </summary>
        public int id_UnidadeGestora
        {
            get { return this._idUnidadeGestora; }
            set { this._idUnidadeGestora = value; }
        }

        /// <summary>
        /// valor do campo ImagemUsuario (foto) de nosso banco de dados
        /// </summary>
        private byte[] _imUsuario;

        /// <summary>
        /// valor do campo ImagemUsuario (foto) de nosso banco de dados
        /// </summary>
        public byte[] im_Usuario
        {
            get { return this._imUsuario; }
            set { this._imUsuario = value; }
        }

        /// <summary>
        /// Construtor da classe PRIDEMEXMembershipUser
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="email"></param>
        /// <param name="passwordQuestion"></param>
        /// <param name="passwordAnswer"></param>
        /// <param name="isApproved"></param>
        /// <param name="providerUserKey"></param>
        /// <param name="idUnidadeGestora"></param>
        /// <param name="imUsuario"></param>
        /// <param name="comment"></param>
        /// <param name="isLockedOut"></param>
        /// <param name="creationDate"></param>
        /// <param name="lastLoginDate"></param>
        /// <param name="lastActivityDate"></param>
        /// <param name="lastPasswordChangedDate"></param>
        /// <param name="lastLockoutDate"></param>
        public PRIDEMEXMembershipUser(string providerName, string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, int idUnidadeGestora, byte[] imUsuario, string comment, bool isLockedOut, DateTime creationDate, DateTime lastLoginDate, DateTime lastActivityDate, DateTime lastPasswordChangedDate, DateTime lastLockoutDate)
            : base(providerName, username, providerUserKey, email, passwordQuestion, comment, isApproved, isLockedOut, creationDate, lastLoginDate, lastActivityDate, lastPasswordChangedDate, lastLockoutDate)
        {
            this.id_UnidadeGestora = idUnidadeGestora;
            this.im_Usuario = imUsuario;
        }
    }
}
