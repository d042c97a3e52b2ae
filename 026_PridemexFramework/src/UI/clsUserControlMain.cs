/*
 * Default IHabilitavel implementation for user controls: the hooks are empty virtual methods, and
 * GetListControlesIgnorar returns null, so HabilitavelHelper visits every child unless a subclass
 * overrides it.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Pridemex.Framework.Base.UI;
using DevExpress.Web.ASPxEditors;
using System.Web.UI.WebControls;

namespace Pridemex.Framework.UI
{
	[Obsolete("Usar UserControlMain")]
	public class clsUserControlMain : ExUserControl, IHabilitavel
	{

		public virtual void BeforeAlterarHabilitacao(bool enable)
		{

		}

		public virtual void OnAlterarHabilitacaoEtapa(bool enable)
		{

		}

		public virtual void AfterAlterarHabilitacao(bool enable)
		{

		}

		public virtual List<Control> GetListControlesIgnorar()
		{
			return null;
		}

	}
}
