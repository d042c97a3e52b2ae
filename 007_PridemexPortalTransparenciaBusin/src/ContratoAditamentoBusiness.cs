/*
 * Reads ContratoAditamento records through the injected repository. Obter and Listar pass results
 * through unchanged, while Pesquisar filters by numeroContrato and anoContrato and then re-sorts.
 */
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Business
{
    public class ContratoAditamentoBusiness : BaseBusiness, IContratoAditamentoBusiness
    {
        private readonly IContratoAditamentoRepository _rep;

        public ContratoAditamentoBusiness(IContratoAditamentoRepository repContratoAditamento)
            : base()
        {
            this._rep = repContratoAditamento;
        }

        public ContratoAditamento Obter(int id)
        {
            return this._rep.Obter(id);
        }

        public IList<ContratoAditamento> Listar()
        {
            return this._rep.Listar();
        }

        public IList<ContratoAditamento> Pesquisar(int numeroContrato, int anoContrato)
        {
            var list = this._rep.Pesquisar(numeroContrato, anoContrato);
            // The result is a new list sorted by Numero, then Sequencia: entries with
            // Numero/Sequencia of 2/1, 1/3 and 1/1 come out as 1/1, 1/3, 2/1.
            return list.OrderBy(x => x.Numero).ThenBy(x => x.Sequencia).ToList();
        }
    }
}
