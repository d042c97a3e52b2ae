/*
 * Contract for a named, captioned rule that also sits in a hierarchy.
 */
using Pridemex.Foundation.Core;

namespace Pridemex.Foundation.Identity
{
    public interface IRule : IHierarchical
    {
        int Id { get; set; }
        string Nome { get; set; }
        string Legenda { get; set; }
    }
}
