/*
 * Lists ServidorFolhaPagamento records from one of two injected repositories, selected by a stored
 * parameter, then rewrites each Nome with FormatoPadrao and sorts by Codigo. Obter always reads
 * the main IServidorFolhaPagamentoRepository regardless of that parameter.
 */
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;
using System.Linq;
using Pridemex.NewFramework;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Business
{
    public class ServidorFolhaPagamentoBusiness : BaseBusiness, IServidorFolhaPagamentoBusiness
    {
        private readonly IServidorFolhaPagamentoRepository _rep;
        private readonly IServidorFolhaPagamentoWebRepository _repWeb;

        public ServidorFolhaPagamentoBusiness(IServidorFolhaPagamentoRepository rep, IServidorFolhaPagamentoWebRepository repWeb)
            : base()
        {
            this._rep = rep;
            this._repWeb = repWeb;
        }

        public ServidorFolhaPagamento Obter(int id)
        {
            return this._rep.Obter(id);
        }

        public IList<ServidorFolhaPagamento> Listar()
        {
            var list = new List<ServidorFolhaPagamento>();
            // The stored TipoSistemaFolha parameter decides the source: Vb reads the main
            // repository, any other value reads the web repository.
            var parametro = ParametroHelper.Obter(EnumTipoParametro.TipoSistemaFolha);
            var tipoSistema = EnumHelper.GetEnum<EnumTipoSistemaFolha>(parametro.Valor);

            if (tipoSistema == EnumTipoSistemaFolha.Vb)
            {
                list = _rep.Listar().ToList();
            }
            else
            {
                list = _repWeb.Listar().ToList();
            }

            // Nome is overwritten on each fetched entity before sorting, so callers only see the
            // FormatoPadrao form.
            list.ForEach(x => x.Nome = x.Nome.FormatoPadrao());
            // Sorting is ascending by Codigo whichever repository supplied the rows, so codes 5,
            // 2, 9 come out as 2, 5, 9.
            return list.OrderBy(x => x.Codigo).ToList();
        }
    }
}
