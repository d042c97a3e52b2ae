/*
 * A mail group is an entity with an Email and a Nome; its generic form adds a Usuarios collection.
 */
using System.Collections.Generic;

namespace Pridemex.Foundation.Core
{
    public interface IMailGroup : IEntity, IMail
    {
        string Nome { get; set; }
    }

    public interface IMailGroup<TMail> : IMailGroup
        where TMail : IMail
    {
        ICollection<TMail> Usuarios { get; }
    }
}
