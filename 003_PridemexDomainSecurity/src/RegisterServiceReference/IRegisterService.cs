using System.CodeDom.Compiler;
using System.ServiceModel;

namespace Pridemex.Domain.Security.RegisterServiceReference
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "RegisterServiceReference.IRegisterService")]
    public interface IRegisterService
    {
        [OperationContract(Action = "http://tempuri.org/IRegisterService/Registrar", ReplyAction = "http://tempuri.org/IRegisterService/RegistrarResponse")]
        string Registrar(string codCliente);

        [OperationContract(Action = "http://tempuri.org/IRegisterService/Comparar", ReplyAction = "http://tempuri.org/IRegisterService/CompararResponse")]
        bool Comparar(string codCliente, string key);
    }
}
