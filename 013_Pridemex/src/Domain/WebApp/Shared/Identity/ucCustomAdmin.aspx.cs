/*
 * Provides a wizard user step whose Page_Load does nothing on first load or postback, and whose
 * Salvar builds a new Result and returns it as it is.
 */
namespace Pridemex.Domain.WebApp.Shared.Identity
{
    #region Usings

    using Pridemex.Domain.Web;
    using Pridemex.Foundation.Core;
    using Pridemex.NewFramework.Web.Controls;
    using System;

    #endregion

    public class ucCustomAdmin : BaseUsuarioStep, ICustomUserStep, IWizardStepControl
    {
        #region Events

        protected void Page_Load(Object sender, EventArgs e)
        {
            if (!IsPostBack)
            { }
        }

        #endregion

        #region ICustomUserStep Members

        public Result Salvar()
        {
            var result = new Result();

            return result;
        }

        #endregion
    }
}
