/*
 * Implements IFileArgs and adds no members of its own.
 */
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    public class FileArgs : IFileArgs
    {
    }
}
