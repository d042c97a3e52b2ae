/*
 * Reads user-account settings from a .NET configuration section. Each IUserConfig property is
 * bound to a named XML attribute through ConfigurationProperty. Reads go through the section
 * indexer and are converted with AsString, AsBoolean or AsInt. Writes store into the same indexer
 * entry. When an attribute is absent, the declared default applies: minimum password length 6,
 * retrieval and reset enabled, and every other switch or count off or zero.
 */
using System.Configuration;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Identity
{
    public class UserAppConfig : ConfigurationSection, IUserConfig
    {
        /// <summary>
        /// ConfigurationSection types must have a public parameterless constructor so the
        /// configuration system can create the section.
        /// </summary>
        public UserAppConfig()
        {
        }

        /// <summary>
        /// The section's name attribute feeds Key, so config files use name rather than key.
        /// </summary>
        [ConfigurationProperty("name", DefaultValue = "")]
        public string Key { get { return this["name"].AsString(); } set { this["name"] = value; } }

        [ConfigurationProperty("emailIsUsername", DefaultValue = false)]
        public bool IsLoginPorEmail { get { return this["emailIsUsername"].AsBoolean(); } set { this["emailIsUsername"] = value; } }

        /// <summary>
        /// Attribute names differ from the property names: minRequiredPasswordLength feeds
        /// TamanhoSenha, and a section that omits it yields 6.
        /// </summary>
        [ConfigurationProperty("minRequiredPasswordLength", DefaultValue = 6)]
        public int TamanhoSenha { get { return this["minRequiredPasswordLength"].AsInt(); } set { this["minRequiredPasswordLength"] = value; } }

        [ConfigurationProperty("passwordFormat", DefaultValue = "")]
        public string FormatoSenha { get { return this["passwordFormat"].AsString(); } set { this["passwordFormat"] = value; } }

        [ConfigurationProperty("enablePasswordRetrieval", DefaultValue = true)]
        public bool IsPermiteRecuperarSenha { get { return this["enablePasswordRetrieval"].AsBoolean(); } set { this["enablePasswordRetrieval"] = value; } }

        /// <summary>
        /// requireAccountVerification maps to IsRequerVerificacaoSenha, despite the different
        /// wording of the two names.
        /// </summary>
        [ConfigurationProperty("requireAccountVerification", DefaultValue = false)]
        public bool IsRequerVerificacaoSenha { get { return this["requireAccountVerification"].AsBoolean(); } set { this["requireAccountVerification"] = value; } }

        [ConfigurationProperty("requireQuestionAndAnswer", DefaultValue = false)]
        public bool IsRequerPerguntaResposta { get { return this["requireQuestionAndAnswer"].AsBoolean(); } set { this["requireQuestionAndAnswer"] = value; } }

        [ConfigurationProperty("enableUserLockLoginFailure", DefaultValue = false)]
        public bool IsBloqueiaUsuario { get { return this["enableUserLockLoginFailure"].AsBoolean(); } set { this["enableUserLockLoginFailure"] = value; } }

        /// <summary>
        /// Both lock counters default to 0. Turning on enableUserLockLoginFailure without also
        /// setting loginFailureAttempts and userLockDuration leaves the attempts and the duration
        /// at zero.
        /// </summary>
        [ConfigurationProperty("loginFailureAttempts", DefaultValue = 0)]
        public int QtdTentativaFalhaSenha { get { return this["loginFailureAttempts"].AsInt(); } set { this["loginFailureAttempts"] = value; } }

        [ConfigurationProperty("userLockDuration", DefaultValue = 0)]
        public int TempoBloqueio { get { return this["userLockDuration"].AsInt(); } set { this["userLockDuration"] = value; } }

        [ConfigurationProperty("enablePasswordReset", DefaultValue = true)]
        public bool IsPermiteResetarSenha { get { return this["enablePasswordReset"].AsBoolean(); } set { this["enablePasswordReset"] = value; } }

        [ConfigurationProperty("passwordResetFrequency", DefaultValue = 0)]
        public int FrequenciaResetarSenha { get { return this["passwordResetFrequency"].AsInt(); } set { this["passwordResetFrequency"] = value; } }
    }
}
