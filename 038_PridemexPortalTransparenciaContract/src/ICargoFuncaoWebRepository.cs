using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="CargoFuncao" /> (sistema de folha web); a listagem é o
    /// <c>Listar()</c> herdado.
    /// </summary>
    public interface ICargoFuncaoWebRepository : IRepository<CargoFuncao>
    {
    }
}
