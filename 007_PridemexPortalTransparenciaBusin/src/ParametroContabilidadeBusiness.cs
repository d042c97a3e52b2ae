/*
 * Reads accounting parameter records by forwarding every call to the injected repository without
 * extra rules.
 */
using System.Collections;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Business
{
    /// <summary>
    /// Negócio de conta de parametro contabilidade
    /// </summary>
    public class ParametroContabilidadeBusiness : BaseBusiness, IParametroContabilidadeBusiness
    {
        /// <summary>
        /// Only dependency, assigned in the constructor and shared by all three read methods.
        /// </summary>
        private readonly IParametroContabilidadeRepository _rep;

        /// <summary>
        /// Instancia o objeto.
        /// </summary>
        /// <param name="rep"></param>
        public ParametroContabilidadeBusiness(IParametroContabilidadeRepository rep)
        {
            _rep = rep;
        }
        /// <inheritdoc/>
        public IList<ParametroContabilidade> Listar()
        {
            return _rep.Listar();
        }
        /// <inheritdoc/>
        public ParametroContabilidade Obter(int id)
        {
            return _rep.Obter(id);
        }
        /// <inheritdoc/>
        public ParametroContabilidade ObterPorParam(int exercicio, string param)
        {
            // Lookup is keyed by both exercise and parameter name; the result when nothing matches
            // is whatever the repository returns.
            return _rep.ObterPorParam(exercicio, param);
        }
    }
}
