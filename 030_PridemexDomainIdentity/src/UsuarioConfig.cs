/*
 * Holds the full set of user-account and password-policy settings as a plain serializable object,
 * separate from where they were loaded. Instance asks ConfigHelper for the settings, passing the
 * database source and then the app config source. The copying constructor is how
 * UsuarioConfigBuilder turns either a UsuarioAppConfig or a database entity into this type.
 * UsuarioManager reads the result by default. The ConfigKey names tie each property to the same
 * setting in the other representations.
 */
using System;
using System.Xml.Serialization;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Configuration;
using Pridemex.Foundation.Identity;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Identity
{
    [Config("UsuarioConfig")]
    [Serializable]
    public class UsuarioConfig : IUsuarioConfig
    {
        //PROPRIEDADE
        public static IUsuarioConfig Instance
        {
            // Each read calls ConfigHelper again. UsuarioManager's one-argument constructor reads
            // it once and keeps the result.
            get { return ConfigHelper.GetOrDefault<UsuarioConfig>(new[] { EnumConfigType.DB, EnumConfigType.AppConfig }); }
        }

        //CONSTRUTOR
        public UsuarioConfig()
        {
        }

        public UsuarioConfig(IUsuarioConfig config)
        {
            // With a null source every flag stays false, every count 0 and every string null.
            if (config.IsNotNull())
            {
                // Every interface property is copied one by one. A property added to
                // IUsuarioConfig but not copied here would keep its default value after
                // conversion.
                Key = config.Key;
                IsLoginPorEmail = config.IsLoginPorEmail;
                TamanhoSenha = config.TamanhoSenha;
                FormatoSenha = config.FormatoSenha;
                IsPermiteRecuperarSenha = config.IsPermiteRecuperarSenha;
                IsRequerVerificacaoSenha = config.IsRequerVerificacaoSenha;
                IsRequerPerguntaResposta = config.IsRequerPerguntaResposta;
                IsBloqueiaUsuario = config.IsBloqueiaUsuario;
                QtdTentativaFalhaSenha = config.QtdTentativaFalhaSenha;
                TempoBloqueio = config.TempoBloqueio;
                IsPermiteResetarSenha = config.IsPermiteResetarSenha;
                FrequenciaResetarSenha = config.FrequenciaResetarSenha;
                IsSomenteCadastroPorAdmin = config.IsSomenteCadastroPorAdmin;
                IsRequerEmail = config.IsRequerEmail;
                IsHabilitaHistoricoSenha = config.IsHabilitaHistoricoSenha;
                QtdHistoricoSenha = config.QtdHistoricoSenha;
                IsUsuarioCustom = config.IsUsuarioCustom;
            }
        }

        //PROPRIEDADE
        [ConfigKey("Key")]
        public string Key { get; set; }

        [ConfigKey("IsSomenteCadastroPorAdmin")]
        public bool IsSomenteCadastroPorAdmin { get; set; }

        [ConfigKey("IsRequerEmail")]
        public bool IsRequerEmail { get; set; }

        /// <summary>
        /// UsuarioManager records new passwords and checks for reuse only when this is true.
        /// </summary>
        [ConfigKey("IsHabilitaHistoricoSenha")]
        public bool IsHabilitaHistoricoSenha { get; set; }

        /// <summary>
        /// Passed as the count to the repository's password history lookup and into the
        /// SenhaRepetida error when a reused password is rejected.
        /// </summary>
        [ConfigKey("QtdHistoricoSenha")]
        public int QtdHistoricoSenha { get; set; }

        [ConfigKey("IsLoginPorEmail")]
        public bool IsLoginPorEmail { get; set; }

        [ConfigKey("TamanhoSenha")]
        public int TamanhoSenha { get; set; }

        [ConfigKey("FormatoSenha")]
        public string FormatoSenha { get; set; }

        [ConfigKey("IsPermiteRecuperarSenha")]
        public bool IsPermiteRecuperarSenha { get; set; }

        [ConfigKey("IsRequerVerificacaoSenha")]
        public bool IsRequerVerificacaoSenha { get; set; }

        [ConfigKey("IsRequerPerguntaResposta")]
        public bool IsRequerPerguntaResposta { get; set; }

        [ConfigKey("IsBloqueiaUsuario")]
        public bool IsBloqueiaUsuario { get; set; }

        [ConfigKey("QtdTentativaFalhaSenha")]
        public int QtdTentativaFalhaSenha { get; set; }

        [ConfigKey("TempoBloqueio")]
        public int TempoBloqueio { get; set; }

        [ConfigKey("IsPermiteResetarSenha")]
        public bool IsPermiteResetarSenha { get; set; }

        [ConfigKey("FrequenciaResetarSenha")]
        public int FrequenciaResetarSenha { get; set; }

        /// <summary>
        /// Copied like the rest, and present in the app config section under the customUser
        /// attribute.
        /// </summary>
        [ConfigKey("IsUsuarioCustom")]
        public bool IsUsuarioCustom { get; set; }

    }
}
