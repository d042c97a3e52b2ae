/*
 * Declares the base contract for configurations: a settable string Key.
 */
namespace Pridemex.Foundation.Core.Configuration
{
    public interface IConfig
    {
        string Key { get; set; }
    }
}
