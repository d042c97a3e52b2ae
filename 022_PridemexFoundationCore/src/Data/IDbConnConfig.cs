using Pridemex.Foundation.Core.Configuration;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface de arquivo de configuração de conexão.
    /// </summary>
    public interface IDbConnConfig : IConfig
    {
        /// <summary>
        /// Type selects the database provider; the other fields build the connection.
        /// </summary>
        string Type { get; set; }
        string ServerName { get; set; }
        string DbName { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
    }
}
