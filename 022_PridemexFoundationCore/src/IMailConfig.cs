namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de configuração de email
    /// </summary>
    public interface IMailConfig : Configuration.IConfig
    {
        /// <summary>
        /// Servidor SMTP
        /// </summary>
        string ServidorSmtp { get; set; }
        /// <summary>
        /// Porta SMTP
        /// </summary>
        int PortaSmtp { get; set; }
        /// <summary>
        /// Usuario
        /// </summary>
        string Usuario { get; set; }
        /// <summary>
        /// Senha
        /// </summary>
        string Senha { get; set; }

    }
}
