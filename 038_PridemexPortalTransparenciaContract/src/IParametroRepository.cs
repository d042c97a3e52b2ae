using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Parametro" />.
    /// </summary>
    public interface IParametroRepository : IRepository<Parametro>
    {
        Parametro ObterPorTipo(EnumTipoParametro tipo);
    }
}
