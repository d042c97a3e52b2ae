/*
 * Exposes Licitacao records; Obter and Listar forward unchanged, while Pesquisar runs the
 * repository search, fills each result's Status from its raw flag and returns the results in a
 * fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
namespace Pridemex.PortalTransparencia.Business
{
    /// <summary>
    /// Representa camada de negócio de Licitacao.
    /// </summary>
    public class LicitacaoBusiness : BaseBusiness, ILicitacaoBusiness
    {
        private readonly ILicitacaoRepository _repLicitacao;

        /// <summary>
        /// Instancia uma nova camada de negócio de Licitacao.
        /// </summary>
        public LicitacaoBusiness(ILicitacaoRepository repLicitacao)
        {
            _repLicitacao = repLicitacao;
        }

        /// <inheritdoc/>
        public Licitacao Obter(int id)
        {
            return _repLicitacao.Obter(id);
        }

        /// <inheritdoc/>
        public IList<Licitacao> Listar()
        {
            return _repLicitacao.Listar();
        }

        /// <inheritdoc/>
        public IList<Licitacao> Pesquisar(DateTime inicial, DateTime final, EnumModalidade modalidade,
            EnumStatusLicitacao status, int fornecedor)
        {
            // ToList materializes the search so the in-place Status update below runs once per
            // record on a concrete list.
            var list = _repLicitacao.Pesquisar(inicial, final, modalidade, status, fornecedor).ToList();
            // Status is derived from FlStatus through LicitacaoHelper, replacing whatever Status
            // the repository returned.
            list.ForEach(x => x.Status = LicitacaoHelper.PadronizarStatusLicitacao(x.FlStatus));
            // Ordered by Numero first, then Ano, then Processo; for example number 2 sorts before
            // number 10 whatever their Ano values.
            return list.OrderBy(x => x.Numero).ThenBy(x => x.Ano).ThenBy(x => x.Processo).ToList();
        }
    }
}
