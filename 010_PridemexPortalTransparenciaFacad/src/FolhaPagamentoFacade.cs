/*
 * Serves both FolhaPagamento queries of IFolhaPagamentoFacade, each forwarding its year, month and
 * code arguments in declared order to the single injected IFolhaPagamentoBusiness and returning
 * that list unchanged.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Facade
{
    public class FolhaPagamentoFacade : BaseFacade, IFolhaPagamentoFacade
    {
        private readonly IFolhaPagamentoBusiness _bus;

        public FolhaPagamentoFacade(IFolhaPagamentoBusiness busFolhaPagamento)
        {
            _bus = busFolhaPagamento;
        }

        [AutoResult]
        public IList<FolhaPagamento> ListarCargoFuncao(int ano, int mes, int codigoCargoFuncao)
        {
            return _bus.ListarCargoFuncao(ano, mes, codigoCargoFuncao);
        }

        /// <summary>
        /// Unlike ListarCargoFuncao, this query also takes codigoEstrutAdm, which goes to the
        /// business call just before codigoServidor.
        /// </summary>
        [AutoResult]
        public IList<FolhaPagamento> ListarServidor(int ano, int mes, int codigoEstrutAdm, int codigoServidor)
        {
            return _bus.ListarServidor(ano, mes, codigoEstrutAdm, codigoServidor);
        }
    }
}
