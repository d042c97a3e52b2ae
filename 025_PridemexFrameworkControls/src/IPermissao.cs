/*
 * Contract shared by these controls: a permission string and an IsVarreComponente flag.
 */
using DevExpress.Web.ASPxGridView;
using System.Web;

namespace Pridemex.Framework.Controls
{
    public interface IPermissao
    {
        string Permissoes { get; set; }

        bool IsVarreComponente { get; set; }
    }
}
