/*
 * Looks up strings by name, either without a culture or for a given CultureInfo.
 */
using System.Globalization;

namespace Pridemex.Foundation.Core.Resource
{
    /// <summary>
    /// Interface de Resource.
    /// </summary>
    public interface IResource
    {
        string GetString(string name);

        string GetString(string name, CultureInfo culture);
    }
}
