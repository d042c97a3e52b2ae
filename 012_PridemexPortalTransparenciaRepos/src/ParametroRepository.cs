/*
 * Returns the first parameter whose Tipo equals the given type, using the inherited Query, or the
 * default value when none matches.
 */
using System.Linq;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Repository
{
    public class ParametroRepository : EntityRepository<Parametro>, IParametroRepository
    {
        public Parametro ObterPorTipo(EnumTipoParametro tipo)
        {
            return Query(x => x.Tipo == tipo).FirstOrDefault();
        }
    }
}
