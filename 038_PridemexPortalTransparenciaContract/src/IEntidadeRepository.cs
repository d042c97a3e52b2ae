using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Lê a entidade principal do exercício. O repositório que o implementa é um
    /// <c>EntityRepository&lt;Despesa&gt;</c>, daí a entidade base <see cref="Despesa" />.
    /// </summary>
    public interface IEntidadeRepository : IRepository<Despesa>
    {
        int ObterEntidadePrincipal(int exercicio);
    }
}
