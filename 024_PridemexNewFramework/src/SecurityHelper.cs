/*
 * Checks whether the current Windows identity is in the built-in Administrators role.
 */
using System.Security.Principal;

namespace Pridemex.NewFramework
{
    public static class SecurityHelper
    {
        /// <summary>
        /// 檢查是否有管理者權限
        /// </summary>
        /// <returns></returns>
        public static bool IsAdministrator()
        {
            WindowsIdentity wider = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(wider);
            // Under UAC a process that is not elevated has a filtered token, so this returns false
            // even for an administrator account.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
