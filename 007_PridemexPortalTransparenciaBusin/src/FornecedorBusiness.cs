/*
 * Serves supplier (Fornecedor) lookups by forwarding each call to the injected repository. Only
 * the listing by exercicio adds work: it normalizes and sorts the descriptions before returning
 * them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.PortalTransparencia.Business
{
    using Foundation.Core;
    using Foundation.Core.Data;
    using Contract;
    using Entities;
    using Pridemex.PortalTransparencia.Core;

    public class FornecedorBusiness : BaseBusiness, IFornecedorBusiness
    {
        /// <summary>
        /// Set once by the constructor; every method delegates to it.
        /// </summary>
        private readonly IFornecedorRepository _repFornecedor;

        public FornecedorBusiness(IFornecedorRepository repFornecedor)
        {
            _repFornecedor = repFornecedor;
        }

        public Fornecedor Obter(int id)
        {
            return _repFornecedor.Obter(id);
        }

        /// <summary>
        /// Listar Fornecedor
        /// </summary>
        /// <returns>List[Fornecedor]</returns>
        public IList<Fornecedor> Listar()
        {
            return _repFornecedor.Listar();
        }

        /// <summary>
        /// Each Descricao is overwritten with its FormatoPadrao form before sorting. Ordering
        /// follows the normalized text, and callers get the rewritten values rather than the stored
        /// ones.
        /// </summary>
        public IList<Fornecedor> Listar(int exercicio)
        {
            var temp = _repFornecedor.Listar(exercicio).ToList();
            temp.ForEach(x => x.Descricao = x.Descricao.FormatoPadrao());
           
            return temp.OrderBy(x => x.Descricao).ToList();
        }

        public IList<Fornecedor> ListarFornecedorComConvenio(int exercicio)
        {
            return _repFornecedor.ListarFornecedorComConvenio(exercicio);
        }

        public IList<Fornecedor> ListarFornecedorComAdiantamento(int exercicio)
        {
            return _repFornecedor.ListarFornecedorComAdiantamento(exercicio);
        }
    }
}
