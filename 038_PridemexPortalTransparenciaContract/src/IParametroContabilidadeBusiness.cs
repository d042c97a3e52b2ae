/*
 * Business contract for accounting parameters: listing, lookup by id, and lookup by fiscal year
 * plus parameter name.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="ParametroContabilidade" />.
    /// </summary>
    public interface IParametroContabilidadeBusiness : IBusiness, IResultBag<Result>
    {
        IList<ParametroContabilidade> Listar();
        ParametroContabilidade Obter(int id);
        /// <summary>
        /// param is a string key used together with exercicio; the signature is the same as the
        /// facade method.
        /// </summary>
        ParametroContabilidade ObterPorParam(int exercicio, string param);
    }
}
