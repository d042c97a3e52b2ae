using System.Collections.Generic;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// The application's global values (one bag per session on the web), by name.
    /// </summary>
    public interface IGlobalState : IDictionary<string, object>
    {
    }
}
