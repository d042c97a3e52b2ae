/*
 * Returns the fiscal years that have contracts, as listed by the contract repository resolved from
 * the IoC container.
 */
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Core
{
    public static class ContratoHelper
    {

        public static IList<int> ListarExercicios()
        {
            var repository = IoC.TryResolve<IContratoRepository>();
            return repository.ListarExercicios();
        }
    }
}
