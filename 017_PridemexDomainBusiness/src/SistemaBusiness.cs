/*
 * Exposes a single read of a Sistema by its string code, which is delegated directly to the
 * injected repository.
 */
namespace Pridemex.Domain.Business
{
    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core;

    public class SistemaBusiness : BaseBusiness, ISistemaBusiness
    {
        private readonly ISistemaRepository _rep;

        public SistemaBusiness(ISistemaRepository rep)
        {
            this._rep = rep;
        }

        public Sistema Obter(string cod)
        {
            return this._rep.Obter(cod);
        }
    }
}
