using System.ComponentModel;

namespace Pridemex.Foundation.Core.Configuration
{
    /// <summary>
    /// Índices de Tipos de Configuração
    /// </summary>
    public enum EnumConfigType
    {
        /// <summary>
        /// Default carries no Description, unlike the others, which name their configuration source
        /// by Description text.
        /// </summary>
        Default,

        /// <summary>
        /// Arquivo de configuração através de Db (Postgres).
        /// </summary>
        [Description("DbConfig")]
        DB,

        /// <summary>
        /// Arquivo de configuração XML.
        /// </summary>
        [Description("XmlConfig")]
        XML,

        /// <summary>
        /// Arquivo de configuração App.config ou Web.config.
        /// </summary>
        [Description("AppConfig")]
        AppConfig,

        /// <summary>
        /// Arquivo de configuração do Registro do Windows
        /// </summary>
        [Description("RegConfig")]
        WinRegistry,

        /// <summary>
        /// Arquivo de configuração INI.
        /// </summary>
        [Description("IniConfig")]
        INI,

        /// <summary>
        /// Arquivo de configuração genérico.
        /// </summary>
        [Description("FileConfig")]
        File,
    }
}
