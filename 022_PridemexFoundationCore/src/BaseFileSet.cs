/*
 * Combines BaseBusiness with IFileSet and adds no members of its own.
 */
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    public class BaseFileSet : BaseBusiness, IFileSet
    {
    }
}
