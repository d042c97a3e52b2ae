/*
 * Exposes read-only customer data: Nome, CNPJ, LogoUrl and Endereco strings.
 */
namespace Pridemex.Foundation.Core
{
    public interface ICustomer
    {
        string Nome { get; }

        string CNPJ { get; }

        string LogoUrl { get; }

        string Endereco { get; }
    }
}
