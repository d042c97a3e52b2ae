/*
 * Serves FolhaPagamento queries from two injected repositories: the main IFolhaPagamentoRepository
 * and IFolhaPagamentoWebRepository. On every call, ListarCargoFuncao and ListarServidor read the
 * stored TipoSistemaFolha parameter through ParametroHelper and convert it with EnumHelper. Vb
 * selects the main repository, and any other value selects the web one. ListarServidor also
 * filters and sorts in memory after the fetch.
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
    public class FolhaPagamentoBusiness : BaseBusiness, IFolhaPagamentoBusiness
    {
        private readonly IFolhaPagamentoRepository _rep;
        private readonly IFolhaPagamentoWebRepository _repWeb;

        public FolhaPagamentoBusiness(IFolhaPagamentoRepository rep, IFolhaPagamentoWebRepository repWeb)
             : base()
        {
            this._rep = rep;
            this._repWeb = repWeb;
        }

        public FolhaPagamento Obter(int id)
        {
            return this._rep.Obter(id);
        }

        public IList<FolhaPagamento> Listar()
        {
            // Listar and Obter ignore the TipoSistemaFolha parameter and always use the main
            // repository.
            return this._rep.Listar();
        }

        /// <summary>
        /// Returns the selected repository's list as is, with no department filter and no sorting,
        /// unlike ListarServidor.
        /// </summary>
        public IList<FolhaPagamento> ListarCargoFuncao(int ano, int mes, int codigoCargoFuncao)
        {
            var parametro = ParametroHelper.Obter(EnumTipoParametro.TipoSistemaFolha);
            var tipoSistema = EnumHelper.GetEnum<EnumTipoSistemaFolha>(parametro.Valor);

            if (tipoSistema == EnumTipoSistemaFolha.Vb)
            {
                return this._rep.ListarCargoFuncao(ano, mes, codigoCargoFuncao);
            }
            else
            {
                return this._repWeb.ListarCargoFuncao(ano, mes, codigoCargoFuncao);
            }
        }

        public IList<FolhaPagamento> ListarServidor(int ano, int mes, int codigoEstrutAdm, int codigoServidor)
        {
            var list = new List<FolhaPagamento>();
            var parametro = ParametroHelper.Obter(EnumTipoParametro.TipoSistemaFolha);
            var tipoSistema = EnumHelper.GetEnum<EnumTipoSistemaFolha>(parametro.Valor);

            if (tipoSistema == EnumTipoSistemaFolha.Vb)
            {
                // codigoEstrutAdm is not passed to either repository; the department filter is
                // applied below on the fetched list.
                list = this._rep.ListarServidor(ano, mes, codigoServidor).ToList();
            }
            else
            {
                list = this._repWeb.ListarServidor(ano, mes, codigoServidor).ToList();
            }

            // Zero or a negative codigoEstrutAdm means no department filter. For example, 12 keeps
            // only rows whose CodigoDepartamento is 12.
            if (codigoEstrutAdm > 0)
            {
                list = list.Where(x => x.CodigoDepartamento == codigoEstrutAdm).ToList();
            }

            // Ordering by NomeServidor applies whether or not the department filter ran.
            return list.OrderBy(x => x.NomeServidor).ToList();
        }
    }
}
