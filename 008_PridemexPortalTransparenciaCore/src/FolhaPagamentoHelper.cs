/*
 * Lists the fiscal years that have payroll data. The repository is chosen by the TipoSistemaFolha
 * parameter: Vb reads IFolhaPagamentoRepository, and any other value reads the web repository.
 */
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Core
{
    public static class FolhaPagamentoHelper
    {

        public static IList<int> ListarExercicios()
        {
            var parametro = ParametroHelper.Obter(EnumTipoParametro.TipoSistemaFolha);
            var sistemaFolha = EnumHelper.GetEnum<EnumTipoSistemaFolha>(parametro.Valor);

            // The branch rule matches the other payroll-dependent helpers, so all of them read the
            // same source for a given parameter value.
            if (sistemaFolha == EnumTipoSistemaFolha.Vb)
            {
                var repository = IoC.TryResolve<IFolhaPagamentoRepository>();
                return repository.ListarExercicios();
            }
            else
            {
                var repository = IoC.TryResolve<IFolhaPagamentoWebRepository>();
                return repository.ListarExercicios();
            }
        }
    }
}
