/*
 * Helper for matching keys by their string forms.
 */
using Pridemex.NewFramework;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace Pridemex.NewFramework.Web.Controls
{
    public static class WebControlHelper
    {
        internal static bool CompareKeyValue(this object key, object otherKey)
        {
            // Null becomes an empty string, so a null key matches "".
            string keyValue = key != null ? key.ToString() : string.Empty;
            string otherKeyValue = otherKey != null ? otherKey.ToString() : string.Empty;

            return keyValue.EquivalentTo(otherKeyValue);
        }
    }
}
