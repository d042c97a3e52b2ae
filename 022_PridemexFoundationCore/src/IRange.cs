/*
 * Integer counterpart of IDecimalRange, with settable ValorDe and ValorAte values.
 */
namespace Pridemex.Foundation.Core
{
    public interface IRange
    {
        int ValorDe { get; set; }

        int ValorAte { get; set; }
    }
}
