/*
 * Contract used by HabilitavelHelper: hooks run before and after enabling or disabling, plus a
 * list of child controls to skip.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Pridemex.Framework.UI
{
    public interface IHabilitavel
    {
        void BeforeAlterarHabilitacao(bool enable);

        void AfterAlterarHabilitacao(bool enable);

        [Obsolete("Usar AfterAlterarHabilitacao", true)]
        void OnAlterarHabilitacaoEtapa(bool enable);

        List<Control> GetListControlesIgnorar();
    }
}
