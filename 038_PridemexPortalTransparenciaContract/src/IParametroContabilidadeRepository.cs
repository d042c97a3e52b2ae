/*
 * Declares the repository contract for ParametroContabilidade, adding one lookup keyed by an
 * exercicio number and a param string.
 */
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="ParametroContabilidade" />.
    /// </summary>
    public interface IParametroContabilidadeRepository : IRepository<ParametroContabilidade>
    {
        ParametroContabilidade ObterPorParam(int exercicio, string param);
    }
}
