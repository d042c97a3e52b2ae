/*
 * Lists available systems, loads a client's parameters and obtains a license string.
 */
namespace Pridemex.Domain.Security
{
    public interface IAuthorization
    {
        string[] ListarSistemaDisponiveis();
        PridemexParam ObterParametro(string codCliente);
        string ObterLicenca(string codCliente, string keyB);
    }
}
