/*
 * Builds the accounting mask for a mask type and fiscal year by joining, in repository order, each
 * segment's format followed by its separator.
 */
using System;
using System.Collections.Generic;

using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Core
{
    public static class ContabilidadeMascaraHelper
    {
        public static String ObterMascara(EnumTipoMascara tipo, int exercicio)
        {
            var repository = IoC.TryResolve<IContabilidadeMascaraRepository>();
            IList<ContabilidadeMascara> mascaras = repository.ObterPorTipo(tipo, exercicio);

            string mascara = string.Empty;
            // The final separator is kept as well. Segments "9"/"." and "99"/"." give "9.99.", and
            // no segments give an empty string.
            foreach (var masc in mascaras)
                mascara += masc.Formato + masc.Separador;

            return mascara;
        }
    }
}
