/*
 * Service contract for registering a client and comparing a key, exposed as two operations.
 */
using System.ServiceModel;

namespace Pridemex.Domain.Security
{
    [ServiceContract]
    public interface IRegisterService
    {
        [OperationContract]
        string Registrar(string codCliente);

        [OperationContract]
        bool Comparar(string codCliente, string key);
    }
}
