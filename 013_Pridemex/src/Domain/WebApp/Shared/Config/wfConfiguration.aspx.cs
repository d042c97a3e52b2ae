/*
 * Page limited by the Permit attribute to Admin, with an empty load handler.
 */
using System;
using Pridemex.Domain.Web;

namespace Pridemex.Domain.WebApp.Shared.Config
{
    [Permit(EnumPermitType.Admin)]
    public partial class wfConfiguration : MainPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
