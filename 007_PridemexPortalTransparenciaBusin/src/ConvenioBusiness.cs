/*
 * Reads Convenio records through the injected IConvenioRepository. Obter and Listar pass straight
 * through, and Pesquisar, which filters by exer, tipoConvenio and codigoFornecedor, re-sorts the
 * result.
 */
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Business
{
    public class ConvenioBusiness : BaseBusiness, IConvenioBusiness
    {
        private readonly IConvenioRepository _rep;

        public ConvenioBusiness(IConvenioRepository repConvenio)
            : base()
        {
            this._rep = repConvenio;
        }

        public Convenio Obter(int id)
        {
            return this._rep.Obter(id);
        }

        public IList<Convenio> Listar()
        {
            return this._rep.Listar();
        }

        public IList<Convenio> Pesquisar(int exer, int tipoConvenio, int codigoFornecedor)
        {
            var list = this._rep.Pesquisar(exer, tipoConvenio, codigoFornecedor);
            // Ano sorts descending and Numero ascending within each Ano. A record with a higher
            // Ano comes first, and within one Ano, Numero 3 precedes Numero 7.
            return list.OrderByDescending(x => x.Ano).ThenBy(x => x.Numero).ToList();
        }
    }
}
