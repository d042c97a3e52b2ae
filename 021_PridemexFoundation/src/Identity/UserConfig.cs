/*
 * Plain in-memory implementation of IUserConfig. The static Instance asks
 * ConfigHelper.GetOrDefault for a UserConfig, passing the File and DB config types in that order.
 * The copy constructor takes every setting from another IUserConfig, such as UserAppConfig, so the
 * values can be held apart from the configuration section.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Configuration;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Identity
{
    public class UserConfig : IUserConfig
    {
        /// <summary>
        /// The getter has no backing field, so each access calls ConfigHelper again instead of
        /// reusing an earlier result.
        /// </summary>
        public static IUserConfig Instance
        {
            get { return ConfigHelper.GetOrDefault<UserConfig>(EnumConfigType.File, EnumConfigType.DB); }
        }
        /// <summary>
        /// Leaves every setting at its CLR default of false, zero or null. These are not the
        /// section defaults, so TamanhoSenha is 0 here, not 6.
        /// </summary>
        public UserConfig()
        {
        }
        public UserConfig(IUserConfig config)
        {
            // A null source is tolerated: the instance then keeps its CLR defaults instead of
            // throwing.
            if (config.IsNotNull())
            {
                this.Key = config.Key;
                this.IsLoginPorEmail = config.IsLoginPorEmail;
                this.TamanhoSenha = config.TamanhoSenha;
                this.FormatoSenha = config.FormatoSenha;
                this.IsPermiteRecuperarSenha = config.IsPermiteRecuperarSenha;
                this.IsRequerVerificacaoSenha = config.IsRequerVerificacaoSenha;
                this.IsRequerPerguntaResposta = config.IsRequerPerguntaResposta;
                this.IsBloqueiaUsuario = config.IsBloqueiaUsuario;
                this.QtdTentativaFalhaSenha = config.QtdTentativaFalhaSenha;
                this.TempoBloqueio = config.TempoBloqueio;
                this.IsPermiteResetarSenha = config.IsPermiteResetarSenha;
                this.FrequenciaResetarSenha = config.FrequenciaResetarSenha;
            }
        }

        public string Key { get; set; }


        public bool IsLoginPorEmail { get; set; }


        public int TamanhoSenha { get; set; }


        public string FormatoSenha { get; set; }


        public bool IsPermiteRecuperarSenha { get; set; }


        public bool IsRequerVerificacaoSenha { get; set; }


        public bool IsRequerPerguntaResposta { get; set; }


        public bool IsBloqueiaUsuario { get; set; }


        public int QtdTentativaFalhaSenha { get; set; }


        public int TempoBloqueio { get; set; }


        public bool IsPermiteResetarSenha { get; set; }


        public int FrequenciaResetarSenha { get; set; }
    }
}
