/*
 * Declares a product with settable Nome and Codigo strings.
 */
namespace Pridemex.Foundation.Core
{
    public interface IProduct
    {
        string Nome { get; set; }

        string Codigo { get; set; }

    }
}
