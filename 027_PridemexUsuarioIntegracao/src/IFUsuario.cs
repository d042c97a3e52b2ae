using System.ServiceModel;
using Pridemex.Usuario.Integracao.UserService;

namespace Pridemex.Usuario.Integracao
{
    /// <summary>
    /// Contrato do serviço de usuários aberto por UsuarioService (endpoint "UsuarioService"): as
    /// operações de UsuarioServiceSoap, cujo tipo o canal é usado pelos wrappers.
    /// </summary>
    [ServiceContract(Namespace = "http://usuario.example/")]
    public interface IFUsuario : UsuarioServiceSoap
    {
    }
}
