/*
 * Returns DiariaViagemAdiantamento records for a period and a chosen tipo. The switch picks the
 * repository call and any Tipo filter; then each record gets its MotivoViagem from EmpenhoHelper,
 * and the list is ordered by CodigoEmpenho.
 */
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Business
{
    public class DiariaViagemAdiantamentoBusiness : BaseBusiness, IDiariaViagemAdiantamentoBusiness
    {
        private readonly IDiariaViagemAdiantamentoRepository _rep;

        public DiariaViagemAdiantamentoBusiness(IDiariaViagemAdiantamentoRepository repDiariaViagemAdiantamento)
             : base()
        {
            this._rep = repDiariaViagemAdiantamento;
        }

        public DiariaViagemAdiantamento Obter(int id)
        {
            return this._rep.Obter(id);
        }

        public IList<DiariaViagemAdiantamento> Listar()
        {
            return this._rep.Listar();
        }

        public IList<DiariaViagemAdiantamento> Listar(DateTime inicial, DateTime final, EnumDiariaViagemAdiantamento tipo, int codigoFornecedor, EnumStatusAdiantamento? statusAdiantamento)
        {
            var list = new List<DiariaViagemAdiantamento>();
            // Only inicial.Year is used, here and for MotivoViagem below, so a period crossing
            // into another year is resolved against the year of inicial.
            var codigoEntidade = EntidadeHelper.ObterEntidadePrincipal(inicial.Year);

            switch (tipo)
            {
                // Advances have their own source, the only branch that takes the advance status
                // filter.
                case EnumDiariaViagemAdiantamento.Adiantamento:
                    list = this._rep.ListarAdiantamento(codigoEntidade, inicial, final, codigoFornecedor, statusAdiantamento).ToList();
                    break;

                case EnumDiariaViagemAdiantamento.Diaria:
                    // Diaria and Viagem both call ListarDiariaViagem and differ only in the
                    // in-memory Tipo filter, "D" or "V". Rows with other Tipo values are dropped,
                    // and statusAdiantamento is not used.
                    list = this._rep.ListarDiariaViagem(codigoEntidade, inicial, final, codigoFornecedor).Where(x => x.Tipo == "D").ToList();
                    break;

                case EnumDiariaViagemAdiantamento.Viagem:
                    list = this._rep.ListarDiariaViagem(codigoEntidade, inicial, final, codigoFornecedor).Where(x => x.Tipo == "V").ToList();
                    break;
            }

            // A tipo outside the three cases leaves the list empty, so an empty list is returned.
            // Otherwise MotivoViagem is overwritten with one EmpenhoHelper call per record.
            list.ForEach(x => x.MotivoViagem = EmpenhoHelper.ObterItens(inicial.Year, x.CodigoEmpenho, 0));
            return list.OrderBy(x => x.CodigoEmpenho).ToList();
        }
    }
}
