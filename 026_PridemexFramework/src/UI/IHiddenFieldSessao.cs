/*
 * Exposes a readable and writable TempoSessao string that implementing controls must provide.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.Framework.Base.UI;

namespace Pridemex.Framework.UI
{
    public interface IHiddenFieldSessao
    {
        string TempoSessao
        {
            get;
            set;
        }
    }
}
