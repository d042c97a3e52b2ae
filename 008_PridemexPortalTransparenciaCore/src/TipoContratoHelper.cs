/*
 * Lists contract types with their descriptions stripped of surrounding whitespace.
 */
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Core
{
    public static class TipoContratoHelper
    {
        public static IList<TipoContrato> Listar()
        {
            var repository = IoC.TryResolve<ITipoContratoRepository>();
            var tiposContrato = repository.Listar();

            // Trims each description in place, so " Obra " becomes "Obra" on the returned objects.
            tiposContrato.ForEach(x => x.Descricao = x.Descricao.Trim());

            return tiposContrato;
        }
    }
}
