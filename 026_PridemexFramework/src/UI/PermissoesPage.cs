/*
 * Page base that checks the current user's permission list for the requested route on every
 * request, postbacks included. OnInit runs VerificarPermissoes, which either records a redirect to
 * the login or main page or walks the content area hiding buttons and grid columns whose
 * permission tag has no allowed entry. OnLoad then performs any recorded redirect. The
 * UsuarioTemPermissao overloads test a single permission for the current or a given route.
 */
using System;
using System.Collections.Generic;
using Pridemex.Usuario.Integracao;
using Pridemex.Usuario.Integracao.UserService;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.Framework.Base.UI;

namespace Pridemex.Framework.UI
{
    public class PermissoesPage : ExPage
  {
    protected bool isRedireciona
    {
      get; set;
    }

    protected string urlRedireciona
    {
      get; set;
    }

    /// <summary>
    /// Root-deployed apps report "/" and get an empty prefix, so the route math below works the
    /// same for root and virtual directories.
    /// </summary>
    public string applicationPath = HttpContext.Current.Request.ApplicationPath == "/" ? "" : HttpContext.Current.Request.ApplicationPath;

    private string _routeName = string.Empty;
    /// <summary>
    /// Example: ApplicationPath "/App" and Path "/App/Clientes" skip "//app" (5 chars), leaving
    /// "Clientes" and the route "/Clientes"; callers drop the slash with Substring(1). Computed
    /// once per page instance, then cached.
    /// </summary>
    private string routeName
    {
      get
      {
        if (String.IsNullOrEmpty(_routeName))
            _routeName = "/" + HttpContext.Current.Request.Path.Substring(("/" + applicationPath.ToLower()).Length);
            return _routeName;
      }
      set
      {
        _routeName = value;
      }
    }

    protected override void OnInit(EventArgs e)
    {
      //verifica as permissões a cada requisição, inclusive nos postbacks
        if (!DesignMode)
        {
            // Cleared first so OnLoad redirects only when this request's check asked for it.
            isRedireciona = false;
            VerificarPermissoes();
        }
        base.OnInit(e);

    }

    protected override void OnLoad(EventArgs e)
    {
        if (!DesignMode)
        {
            // Response.Redirect(string) ends the response by throwing ThreadAbortException, so
            // base.OnLoad and Load handlers do not run after a redirect.
            if (isRedireciona)
                redirecionarPagina(urlRedireciona);

            base.OnLoad(e);
        }
    }

    protected void VerificarPermissoes()
    {
        string caminhoArquivo = HttpContext.Current.Request.FilePath.ToLower();
        // Any lower-cased file path containing either text skips all permission checks.
        if (caminhoArquivo.IndexOf("cecampaginaprincipal") > -1)
            return;
        if (caminhoArquivo.IndexOf("dashboard.aspx") > -1)
            return;

        clsGeral clsGeral = clsPRIDEMEXGeral.CECAMGERAL;
        List<UsuarioPermissao> usuarioPermissao = new List<UsuarioPermissao>();
        try
        {
            if (clsGeral.listadePermissoes == null)
            {
                isRedireciona = true;
                urlRedireciona = "~/Login";
                return;
            }

            // Access requires an allowed entry with type code 4 for the route; the other allowed
            // entries for the route then drive control visibility.
            usuarioPermissao = clsGeral.listadePermissoes.FindAll(I => I.roteamento.nm_URL == routeName.Substring(1) && I.permissaoTipo.cd_PermissaoTipo == 4 && I.fl_Permitido == 1);
            if (usuarioPermissao.Count == 0)
            {
                isRedireciona = true;
                urlRedireciona = "~/PRIDEMEXPaginaPrincipal";
                return;
            }

            usuarioPermissao = clsGeral.listadePermissoes.FindAll(I => I.roteamento.nm_URL == routeName.Substring(1) && I.permissaoTipo.cd_PermissaoTipo != 4 && I.fl_Permitido == 1);

            VarrerTela(usuarioPermissao);
        }
        catch (Exception ex)
        {
            // Any failure, including exceptions for missing Permissoes, is rethrown wrapped when
            // debugging is enabled, and otherwise sends the user to login.
            if (!DesignMode && System.Web.HttpContext.Current.IsDebuggingEnabled)
                throw new Exception("Componentes ccm não foi setado a propriedade PERMISSAO", ex);
            isRedireciona = true;
            urlRedireciona = "~/Login";
        }
    }

    protected void redirecionarPagina(string url)
    {
        HttpContext.Current.Response.Redirect(url);
    }

    protected void VarrerTela(List<UsuarioPermissao> listaUsuarioPermissao)
    {
      // Only controls under "cphConteudo" inside "conteudo" are checked; if either is missing,
      // nothing is hidden.
      Control conteudo = this.Form.FindControl("conteudo");
      Control form = conteudo != null ? conteudo.FindControl("cphConteudo") : null;
      if (form != null)
          VerificarComponentesPermissao(form, listaUsuarioPermissao);
    }

    protected void VerificarComponentesPermissao(Control controle, List<UsuarioPermissao> listaUsuarioPermissao)
    {
      // Types are matched exactly, so subclasses are not checked; a tag of "PERMITIR" is treated
      // as always allowed.
      if (controle.GetType() == typeof(Pridemex.Framework.Controls.Button))
      {
        object permissoes = (controle as Pridemex.Framework.Controls.IPermissao).Permissoes;
        if (permissoes == null)
          throw new Exception("ccm:Button não contém Permissoes cadastradas.");
        if (permissoes.ToString() != "PERMITIR")
          ProcurarPermissao(controle, permissoes, listaUsuarioPermissao);
      }
      else if (controle.GetType() == typeof(Pridemex.Framework.Controls.GridView))
      {
        Pridemex.Framework.Controls.GridView control = (Pridemex.Framework.Controls.GridView)controle;
        for (int i = 0; i < control.Columns.Count; i++)
        {
          if (control.Columns[i] is Pridemex.Framework.Controls.IPermissao)
          {
            object permissoes = (control.Columns[i] as Pridemex.Framework.Controls.IPermissao).Permissoes;
            if (permissoes == null)
              throw new Exception("ccm:Control não contém Permissoes cadastradas.");
            if (permissoes.ToString() != "PERMITIR")
              ProcurarPermissao(control.Columns[i], permissoes, listaUsuarioPermissao);
          }
        }
      }
      // IPermissao controls with IsVarreComponente false stop the descent; grid columns are not in
      // Controls and are reached only above.
      if (controle is Pridemex.Framework.Controls.IPermissao && !(controle as Pridemex.Framework.Controls.IPermissao).IsVarreComponente)
        return;
      for (int i = 0; i < controle.Controls.Count; i++)
      {
        VerificarComponentesPermissao(controle.Controls[i], listaUsuarioPermissao);
      }
    }

    protected void ProcurarPermissao(object controle, object valor, List<UsuarioPermissao> listaUsuarioPermissao)
    {
      // A control is hidden only when no entry matches its tag; the value passed is then always
      // false, and matched controls keep their visibility.
      UsuarioPermissao usuarioPermissao = listaUsuarioPermissao.Find(delegate(UsuarioPermissao I) { return I.permissaoTipo.tp_Permissao == valor.ToString(); });
      if (usuarioPermissao == null)
        SetarPermissao(controle, usuarioPermissao != null && Convert.ToBoolean(usuarioPermissao.fl_Permitido));
    }

    protected void SetarPermissao(object controle, bool isVisible)
    {
      // Reflection lets controls and grid columns, which share a Visible property but no common
      // type, be hidden alike.
      controle.GetType().GetProperty("Visible").SetValue(controle, isVisible, null);
    }

        public bool UsuarioTemPermissao(string tipoPermissao)
        {
            clsGeral clsGeral = clsPRIDEMEXGeral.CECAMGERAL;
            UsuarioPermissao result = null;
            // Comparison ignores case; without CECAMGERAL the result is false.
            if (clsGeral != null)
                result = clsGeral.listadePermissoes.Find(I => I.roteamento.nm_URL == routeName.Substring(1) && I.permissaoTipo.tp_Permissao.ToLower() == tipoPermissao.ToLower() && I.fl_Permitido == 1);
            return !(result == null);
        }

        public bool UsuarioTemPermissao(int codigotipoPermissao)
        {
            clsGeral clsGeral = clsPRIDEMEXGeral.CECAMGERAL;
            // Replaces the cached route with the path minus each occurrence of the application
            // path, e.g. "/App/Clientes" becomes "/Clientes".
            routeName = applicationPath == string.Empty ? HttpContext.Current.Request.Path : HttpContext.Current.Request.Path.Replace(applicationPath,"");
            UsuarioPermissao result = clsGeral.listadePermissoes.Find(I => I.roteamento.nm_URL == routeName.Substring(1) && I.permissaoTipo.cd_PermissaoTipo == codigotipoPermissao && I.fl_Permitido == 1);
            return !(result == null);
        }

        public bool UsuarioTemPermissao(int codigotipoPermissao,string route)
        {
            clsGeral clsGeral = clsPRIDEMEXGeral.CECAMGERAL;
            string rota = route;
            // The route needs one leading character, usually "/", which Substring(1) drops before
            // comparing.
            UsuarioPermissao result = clsGeral.listadePermissoes.Find(I => I.roteamento.nm_URL == rota.Substring(1) && I.permissaoTipo.cd_PermissaoTipo == codigotipoPermissao && I.fl_Permitido == 1);
            return !(result == null);
        }

  }
}
