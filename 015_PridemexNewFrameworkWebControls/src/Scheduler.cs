/*
 * Scheduler subclass whose constructor applies no settings, so it behaves as the base
 * ASPxScheduler.
 */
using DevExpress.Web.ASPxScheduler;

namespace Pridemex.NewFramework.Web.Controls
{
    public class Scheduler : ASPxScheduler
    {
        public Scheduler()
        {
            if (!DesignMode)
            {
            }
        }
    }
}
