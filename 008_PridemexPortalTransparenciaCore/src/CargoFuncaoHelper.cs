/*
 * Lists job positions from one of two repositories, chosen by the TipoSistemaFolha parameter. Vb
 * reads ICargoFuncaoRepository, and any other value reads the web repository. Each description is
 * then normalized with StringHelper.FormatoPadrao before the list is returned.
 */
using System.Collections.Generic;
using System.Linq;

using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Core
{
    public static class CargoFuncaoHelper
    {
        public static IList<CargoFuncao> Listar()
        {
            var cargosFuncao = new List<CargoFuncao>();
            var parametro = ParametroHelper.Obter(EnumTipoParametro.TipoSistemaFolha);
            var sistemaFolha = EnumHelper.GetEnum<EnumTipoSistemaFolha>(parametro.Valor);

            if (sistemaFolha == EnumTipoSistemaFolha.Vb)
            {
                var repository = IoC.TryResolve<ICargoFuncaoRepository>();
                cargosFuncao = repository.Listar().ToList();
            }
            else
            {
                var repository = IoC.TryResolve<ICargoFuncaoWebRepository>();
                cargosFuncao = repository.Listar().ToList();
            }

            // Descriptions are rewritten in place on the listed objects, whichever repository
            // supplied them.
            cargosFuncao.ForEach(x => x.Descricao = StringHelper.FormatoPadrao(x.Descricao));

            return cargosFuncao;
        }
    }
}
