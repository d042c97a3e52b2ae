/*
 * Returns supplier purchase records; Obter forwards unchanged, while Listar filters, normalizes
 * and sorts the repository list before returning it.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Business
{
    /// <summary>
    /// Representa camada de negócio de fornecedor.
    /// </summary>
    public class FornecedorComprasBusiness : BaseBusiness, IFornecedorComprasBusiness
    {
        private readonly IFornecedorComprasRepository _rep;

        /// <summary>
        /// Instancia uma nova camada de negócio de FornecedorCompras.
        /// </summary>
        public FornecedorComprasBusiness(IFornecedorComprasRepository rep)
        {
            _rep = rep;
        }
        /// <inheritdoc/>
        public FornecedorCompras Obter(int id)
        {
            return _rep.Obter(id);
        }

        /// <inheritdoc/>
        public IList<FornecedorCompras> Listar()
        {
            // Drops any record whose CNPJ or Descricao is null or empty, so formatting and sorting
            // below only see populated descriptions.
            var list = _rep.Listar().Where(x => !string.IsNullOrEmpty(x.CNPJ) && !string.IsNullOrEmpty(x.Descricao)).ToList();
            // Rewrites Descricao in place on the listed objects through
            // StringHelper.FormatoPadrao.
            list.ForEach(x => x.Descricao = StringHelper.FormatoPadrao(x.Descricao));
            // Sorting runs after formatting, so the order follows the normalized text rather than
            // the stored one.
            return list.OrderBy(x=>x.Descricao).ToList();
        }
    }
}
