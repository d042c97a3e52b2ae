/*
 * Serves the register contract in-process instead of over the network. Each call builds a fresh
 * MacAddressRegister and hands its arguments through unchanged, so no state survives between
 * Registrar and Comparar.
 */
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Security
{
    /// <summary>
    /// Esta classe representa o serviço que deve estar hospedado.
    /// </summary>
    public class FakeRegisterService : IRegisterService
    {
        #region IRegisterService
        public string Registrar(string codCliente)
        {
            var register = new MacAddressRegister();
            return register.Registrar(codCliente);
        }

        public bool Comparar(string codCliente, string key)
        {
            var register = new MacAddressRegister();
            return register.Comparar(codCliente, key);
        }
        #endregion
    }
}
