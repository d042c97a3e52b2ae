/*
 * Service contract with one operation that returns a license string for a client.
 */
using System.ServiceModel;

namespace Pridemex.Domain.Security
{
    [ServiceContract]
    public interface IAuthorizationService
    {
        [OperationContract]
        string ObterLicenca(string codCliente, string keyB);
    }
}
