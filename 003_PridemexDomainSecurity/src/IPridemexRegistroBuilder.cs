/*
 * Reads and writes a three-part license key from whichever store implements it.
 */
namespace Pridemex.Domain.Security
{
    public interface IPridemexRegistroBuilder
    {
        PridemexChave ObterChave();
        void GravarChave(PridemexChave chave);
    }
}
