/*
 * Lists the administrative structure from the repository that matches the TipoSistemaFolha
 * parameter. Vb uses IEstruturaAdministrativaRepository, and any other value uses the web
 * repository. The list is returned as the repository gives it.
 */
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Core
{
    public static class EstruturaAdministrativaHelper
    {
        public static IList<EstruturaAdministrativa> Listar()
        {
            var parametro = ParametroHelper.Obter(EnumTipoParametro.TipoSistemaFolha);
            var sistemaFolha = EnumHelper.GetEnum<EnumTipoSistemaFolha>(parametro.Valor);

            // Only the exact Vb value selects the first repository; every other parsed value goes
            // to the web branch.
            if (sistemaFolha == EnumTipoSistemaFolha.Vb)
            {
                var repository = IoC.TryResolve<IEstruturaAdministrativaRepository>();
                return repository.Listar();
            }
            else
            {
                var repository = IoC.TryResolve<IEstruturaAdministrativaWebRepository>();
                return repository.Listar();
            }
        }
    }
}
