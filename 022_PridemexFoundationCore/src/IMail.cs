/*
 * Declares anything that carries a settable Email string.
 */
namespace Pridemex.Foundation.Core
{
    public interface IMail
    {
        string Email { get; set; }
    }
}
