/*
 * Facade contract for accounting parameters that matches IParametroContabilidadeBusiness member
 * for member.
 */
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="ParametroContabilidade" />.
    /// </summary>
    public interface IParametroContabilidadeFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        ParametroContabilidade Obter(int id);
        IList<ParametroContabilidade> Listar();
        /// <summary>
        /// Read-only: neither this facade nor the business contract declares a save or a delete.
        /// </summary>
        ParametroContabilidade ObterPorParam(int exercicio, string param);
    }
}
