/*
 * Lists TipoConvenio records for a fiscal year from the repository resolved via IoC and trims each
 * Descricao in place before returning the same list. A null Descricao makes Trim throw.
 */
using System;
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Core
{
    public static class TipoConvenioHelper
    {
        public static IList<TipoConvenio> Listar(int exer)
        {
            ITipoConvenioRepository resp = IoC.TryResolve<ITipoConvenioRepository>();
            IList<TipoConvenio> list = resp.Listar(exer);

            list.ForEach(x => x.Descricao = x.Descricao.Trim());

            return list;
        }

    }
}
