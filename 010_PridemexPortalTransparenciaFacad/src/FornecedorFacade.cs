/*
 * Exposes supplier listings through a facade whose four methods each pass their arguments straight
 * to the injected supplier business object and return its list unchanged; the facade holds no
 * state beyond that reference.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Facade
{
    public class FornecedorFacade : BaseFacade, IFornecedorFacade
    {
        private readonly IFornecedorBusiness _busFornecedor;

        public FornecedorFacade(IFornecedorBusiness busFornecedor)
        {
            _busFornecedor = busFornecedor;
        }

        [AutoResult]
        public IList<Fornecedor> Listar()
        {
            return _busFornecedor.Listar();
        }

        /// <summary>
        /// This overload narrows the listing by the given exercicio value, passed through as is,
        /// unlike the parameterless Listar above.
        /// </summary>
        [AutoResult]
        public IList<Fornecedor> Listar(int exercicio)
        {
            return _busFornecedor.Listar(exercicio);
        }

        [AutoResult]
        public IList<Fornecedor> ListarFornecedorComConvenio(int exercicio)
        {
            return _busFornecedor.ListarFornecedorComConvenio(exercicio);
        }

        [AutoResult]
        public IList<Fornecedor> ListarFornecedorComAdiantamento(int exercicio)
        {
            return _busFornecedor.ListarFornecedorComAdiantamento(exercicio);
        }
    }
}
