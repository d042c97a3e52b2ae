/*
 * Exposes Vinculo lookups by passing each call straight to the injected repository, with no extra
 * logic.
 */
namespace Pridemex.PortalTransparencia.Business
{
    using System.Collections.Generic;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Data;
    using Contract;
    using Entities;

    public class VinculoBusiness : BaseBusiness, IVinculoBusiness
    {
        private readonly IVinculoRepository _repVinculo;
     
        public VinculoBusiness(IVinculoRepository repVinculo)
        {
            _repVinculo = repVinculo;
        }

        public Vinculo Obter(int id)
        {
            return _repVinculo.Obter(id);
        }

        /// <summary>
        /// Listar Vinculo
        /// </summary>
        /// <returns>List[Vinculo]</returns>
        public IList<Vinculo> Listar()
        {
            return _repVinculo.Listar();
        }

        public Vinculo ObterPorEmpenho(int exercicio, int codigoEmpenho)
        {
            // Always passes null as the third repository argument, so callers cannot supply it
            // through this method.
            return _repVinculo.ObterPorEmpenho(exercicio, codigoEmpenho, null);
        }
    }
}
