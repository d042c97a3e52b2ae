/*
 * Reads Contrato records through the injected IContratoRepository. Pesquisar narrows them by a
 * period, tipoContrato and codigoFornecedor, then imposes its own ordering on what the repository
 * returns.
 */
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Business
{
    public class ContratoBusiness : BaseBusiness, IContratoBusiness
    {
        private readonly IContratoRepository _rep;

        public ContratoBusiness(IContratoRepository repContrato)
            : base()
        {
            this._rep = repContrato;
        }

        public Contrato Obter(int id)
        {
            return this._rep.Obter(id);
        }

        public IList<Contrato> Listar()
        {
            return this._rep.Listar();
        }

        public IList<Contrato> Pesquisar(DateTime inicial, DateTime final, int tipoContrato, int codigoFornecedor)
        {
            var list = this._rep.Pesquisar(inicial, final, tipoContrato, codigoFornecedor);
            // Rows are ordered by Numero, and DataAssinatura breaks ties, so contracts sharing a
            // number appear with the earliest signature first. ToList returns a new list.
            return list.OrderBy(x => x.Numero).ThenBy(x => x.DataAssinatura).ToList();
        }
    }
}
