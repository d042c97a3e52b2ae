/*
 * Exposes the generated WCF RegisterServiceClient through the IRegisterService contract. The
 * adapter creates one client in its constructor and forwards each call to it.
 */
using Pridemex.Domain.Security.RegisterServiceReference;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Security
{
    public class RegisterServiceAdapter : IRegisterServiceAdapter, IRegisterService
    {
        RegisterServiceClient service;

        public RegisterServiceAdapter() {
            service = new RegisterServiceClient();
        }

        #region IRegisterServiceAdapter
        public string Registrar(string codCliente)
        {
            return service.Registrar(codCliente);
        }

        public bool Comparar(string codCliente, string key)
        {
            return service.Comparar(codCliente, key);
        }

        #endregion
    }
}
