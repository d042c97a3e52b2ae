using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Configuracao" />.
    /// </summary>
    public interface IConfiguracaoRepository : IRepository<Configuracao>
    {
        /// <summary>
        /// O primeiro registro de configuração, ou null quando não há nenhum.
        /// </summary>
        Configuracao Obter();
    }
}
