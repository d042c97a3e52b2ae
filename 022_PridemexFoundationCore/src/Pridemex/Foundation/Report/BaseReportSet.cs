/*
 * Report set carrying only BaseBusiness result, message and global-state behaviour.
 */
using Pridemex.Foundation.Core;

namespace Pridemex.Foundation.Report
{
    public class BaseReportSet : BaseBusiness, IReportSet
    {
        public BaseReportSet()
            : base()
        {
        }
    }
}
