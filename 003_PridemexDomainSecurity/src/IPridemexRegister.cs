/*
 * Produces a registration string for a client and checks a key against it.
 */
namespace Pridemex.Domain.Security
{
    public interface IPridemexRegister
    {
        string Registrar(string codCliente);
        bool Comparar(string codCliente, string key);
    }
}
