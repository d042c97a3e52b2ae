/*
 * Opens the configuration at the application root "~/" and returns its system.web/machineKey
 * section, or null when no configuration was opened.
 */
using System.Web.Configuration;

namespace Pridemex.NewFramework.Web
{
    public class WebConfigHelper
    {
        public static MachineKeySection GetMachineKey()
        {
            var webConfig = WebConfigurationManager.OpenWebConfiguration("~/");
            return webConfig.IsNotNull() ? (MachineKeySection)webConfig.GetSection("system.web/machineKey") : null;
        }
    }
}
