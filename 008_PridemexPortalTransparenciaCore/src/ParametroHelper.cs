/*
 * Reads one system parameter by its type through the IoC-resolved repository. The
 * payroll-dependent helpers use it to choose between the Vb and web repositories.
 */
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Core
{
    public static class ParametroHelper
    {
        public static Parametro Obter(EnumTipoParametro tipo)
        {
            var repository = IoC.TryResolve<IParametroRepository>();
            return repository.ObterPorTipo(tipo);
        }
    }
}
