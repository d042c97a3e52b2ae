/*
 * Provides a custom user step control that does nothing on load and whose Salvar always returns a
 * newly constructed Result.
 */
using System;
using Pridemex.Domain.Web;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Domain.WebApp.Shared.Identity.User
{
    public class ucCustomUser : BaseUsuarioStep, ICustomUserStep
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public Result Salvar()
        {
            return new Result();
        }
    }
}
