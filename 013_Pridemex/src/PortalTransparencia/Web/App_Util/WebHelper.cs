/*
 * Maps a boolean display flag to a status color: green for true, red for false.
 */
using System.Drawing;


namespace Pridemex.PortalTransparencia.Web.App_Util
{
    public static class WebHelper
    {
        public static Color DefinirCorStatusArquivo(bool exibir)
        {
            return exibir ? Color.Green : Color.Red;
        }
    }
}
