/*
 * Returns a message string by name, with optional params arguments.
 */
namespace Pridemex.Foundation.Core.Resource
{
    public interface IMessageResource
    {
        string GetMessage(string name, params object[] args);
    }
}
