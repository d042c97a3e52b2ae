/*
 * Exposes the Licitacao search of ILicitacaoFacade, handing the date range, EnumModalidade,
 * EnumStatusLicitacao and fornecedor code to the injected ILicitacaoBusiness and returning its
 * list unchanged.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Facade
{
    public class LicitacaoFacade : BaseFacade, ILicitacaoFacade
    {
        private readonly ILicitacaoBusiness _bus;

        public LicitacaoFacade(ILicitacaoBusiness bus)
        {
            _bus = bus;
        }

        /// <summary>
        /// Arguments are forwarded in declared order with no check that inicial precedes final, so
        /// any range handling rests with the business layer.
        /// </summary>
        [AutoResult]
        public IList<Licitacao> Pesquisar(DateTime inicial,
            DateTime final,
            EnumModalidade modalidade,
            EnumStatusLicitacao status,
            int fornecedor)
        {
            return _bus.Pesquisar(inicial, final, modalidade, status, fornecedor);
        }
    }
}
