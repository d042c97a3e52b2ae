using System.CodeDom.Compiler;
using System.ServiceModel;

namespace Pridemex.Domain.Security.RegisterServiceReference
{
    /// <summary>
    /// WCF client of the register service; its endpoint comes from the configuration
    /// (RegisterServiceReference.IRegisterService).
    /// </summary>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class RegisterServiceClient : ClientBase<IRegisterService>, IRegisterService
    {
        public string Registrar(string codCliente)
        {
            return Channel.Registrar(codCliente);
        }

        public bool Comparar(string codCliente, string key)
        {
            return Channel.Comparar(codCliente, key);
        }
    }
}
