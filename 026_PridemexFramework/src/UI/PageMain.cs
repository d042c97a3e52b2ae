/*
 * Base page for ASP.NET Web Forms screens. Each derived page goes through three lifecycle steps.
 * At init it registers a block of client JavaScript helpers; at load it restarts the client
 * session countdown; at prerender it walks the control tree and schedules a script that clears the
 * validation state of required DevExpress editors. The MsgDialog family fills a dynamic dialog
 * object with title, message, icon and callbacks, then registers a script that shows it by client
 * instance name. A static page method invokes public static methods by type name through
 * reflection, but only when every overload of the method carries WebMethodAttribute, and
 * RegisterPageServiceRequestProxy emits the client function that calls it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;

using Pridemex.Framework.Base;
using PRIDEMEX.General.Error;
using PRIDEMEX.General.Error.Class;

using System.Web.Services;

using DevExpress.Web.ASPxEditors;
using System.Web.UI.HtmlControls;
using System.Web.Script.Serialization;
using System.Web.Script.Services;

namespace Pridemex.Framework.UI
{
    /// <summary>
    /// Derived pages get the OnInit, OnLoad and OnPreRender overrides below, so an override in a
    /// subclass must call base to keep the scripts and the validation-clearing pass.
    /// </summary>
    public abstract class PageMain : PermissoesPage, IHabilitavel
    {
        #region Enums

        /// <summary>
        /// The numeric values matter because callers cast integers into this enum:
        /// evento.tipoMensagem in MsgDialog and getTituto, and Resultado.Mensagem.Status through
        /// int in the Resultado overloads. Icone.ToString() gives the member name ("OK", "ALERTA",
        /// "INFORMACAO", "ERRO"), and that is the form the confirmation overloads write as
        /// literals.
        /// </summary>
        public enum TiposMensagens
        {
            OK = 1,
            ALERTA = 2,
            INFORMACAO = 3,
            ERRO = 4
        }

        #endregion

        #region Atributos privados

        /// <summary>
        /// Backing field for idTela, which starts empty rather than null.
        /// </summary>
        private string _idTela = string.Empty;
        /// <summary>
        /// Null until CriarScriptControleValidationLimpar allocates it during prerender;
        /// BuscarControle appends to it, so BuscarControle must only run after that allocation.
        /// </summary>
        private StringBuilder controlesLimpar = null;

        #endregion

        #region Metodos Protegidos

        /// <summary>
        /// Registers under the key "MostrarCaixaMensagem", the same key the main MsgDialog overload
        /// uses, so only the first such registration for this page type in a request produces a
        /// script.
        /// </summary>
        protected void MostrarCaixaMensagem(string id_ucMsgDialog)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "MostrarCaixaMensagem", "ShowMessageDialog('" + id_ucMsgDialog + "')", true);
        }

        /// <summary>
        /// Returns the source of a global function BloquearEnter(e) without registering or
        /// attaching it; the function alerts and returns false for key code 13 and returns
        /// undefined for other keys.
        /// </summary>
        protected string BloquearEnter()
        {
            StringBuilder stbScript = new StringBuilder();
            stbScript.AppendLine(" function BloquearEnter(e) {");
            stbScript.AppendLine("     var evento = window.event || e;");
            stbScript.AppendLine("     var tecla  = evento.keyCode || evento.witch;");
            stbScript.AppendLine("     if (tecla==13) {");
            stbScript.AppendLine("         alert(\"Não é permitido a tecla Enter\"); ");
            stbScript.AppendLine("         return false;");
            stbScript.AppendLine("     }");
            stbScript.AppendLine(" }");

            return stbScript.ToString();
        }

        /// <summary>
        /// Concatenates the four helper scripts into one block and registers it once under the key
        /// "Startup", with script tags added by the last argument; OnInit calls this so the
        /// functions exist before any page markup that uses them runs.
        /// </summary>
        protected void CriarScriptsJS()
        {
            StringBuilder stbScript = new StringBuilder();

            stbScript.AppendLine(SetScriptWebPesquisa());
            stbScript.AppendLine(BloquearEnter());
            stbScript.AppendLine(SetScriptPopup());
            stbScript.AppendLine(SetScriptTabEnter());

            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Startup", stbScript.ToString(), true);
        }

        /// <summary>
        /// SetValues receives three pipe-separated lists aligned by position: field names, values
        /// and field kinds. For example, campos "txtA|lblB", valores "x|7" and tipos "dxtext|label"
        /// calls txtA.SetText('x') and sets lblB.innerHTML to '7', then hides the popup named by
        /// popup. Kinds are compared in lower case, and unknown kinds are skipped.
        /// </summary>
        protected string SetScriptWebPesquisa()
        {
            StringBuilder stbTemp = new StringBuilder();

            stbTemp.AppendLine("function SetValues(campos, valores, tipos, popup) {");
            stbTemp.AppendLine("    ");
            stbTemp.AppendLine("    var campo = campos.split('|');");
            // toString lets a single number be passed as valores; it then splits into one element.
            stbTemp.AppendLine("    var valor = valores.toString().split('|');");
            stbTemp.AppendLine("    var tipo = tipos.split('|');");
            stbTemp.AppendLine("    for(i = 0; i < campo.length; i++){");
            stbTemp.AppendLine("        ");
            // For DevExpress editors the field name is a client instance name resolved by eval;
            // the literal text 'null' becomes an empty string.
            stbTemp.AppendLine("        if (tipo[i].toLowerCase() == 'dxtext') { ");
            stbTemp.AppendLine("            var v = valor[i]=='null' ? '': valor[i]; ");
            stbTemp.AppendLine("            eval(campo[i] + '.SetText(v)');");
            stbTemp.AppendLine("        }");
            stbTemp.AppendLine("        else if (tipo[i].toLowerCase() == 'dxdate')");
            stbTemp.AppendLine("        {");
            // Expects dd/mm/yyyy: characters 6-9, 3-4 and 0-1 are reordered into yyyy/mm/dd before
            // the Date is built.
            stbTemp.AppendLine("                 var d = new Date(valor[i].substring(6,10) + '/' + valor[i].substring(3,5) + '/' + valor[i].substring(0,2))");
            stbTemp.AppendLine("                 eval(campo[i] + '.SetDate(d)');");
            stbTemp.AppendLine("        }");
            // Plain ASP.NET kinds use the field name as a DOM element id and assign the raw value
            // without conversion.
            stbTemp.AppendLine("        else if (tipo[i].toLowerCase() == 'aspx'|| tipo[i].toLowerCase() == 'aspxdate' || tipo[i].toLowerCase() == 'aspxdatefull')");
            stbTemp.AppendLine("            document.getElementById(campo[i]).value = valor[i];");
            stbTemp.AppendLine("        else if (tipo[i].toLowerCase() == 'dxdatefull')");
            stbTemp.AppendLine("             eval(campo[i] + '.SetDate(new Date(valor[i]))');");
            stbTemp.AppendLine("        else if (tipo[i].toLowerCase() == 'aspxtext')");
            stbTemp.AppendLine("            document.getElementById(campo[i]).innerText = valor[i];");
            stbTemp.AppendLine("        else if (tipo[i].toLowerCase() == 'label')");
            stbTemp.AppendLine("            document.getElementById(campo[i]).innerHTML = valor[i];");
            stbTemp.AppendLine("        else if (tipo[i].toLowerCase() == 'aspxcombobox')");
            stbTemp.AppendLine("            eval(campo[i] + '.SetValue(valor[i])');");
            stbTemp.AppendLine("    }");
            // The popup is hidden after all fields are set, even when no kind matched.
            stbTemp.AppendLine("    eval(popup + '.Hide()');");
            stbTemp.AppendLine("}");

            return stbTemp.ToString();
        }

        /// <summary>
        /// Each helper takes client instance names as strings and resolves them with eval.
        /// fnAbrirPopup shows the popup and then starts the panel callback with parametro;
        /// fnFecharPopup returns false so an onclick using it cancels the postback; fnSalvar shows
        /// the loading panel before starting the callback.
        /// </summary>
        protected string SetScriptPopup()
        {
            StringBuilder stbTemp = new StringBuilder();

            stbTemp.AppendLine("function fnAbrirPopup(aspxpopup, aspxcallbackpanel, parametro) {");
            stbTemp.AppendLine(" eval(aspxpopup).Show();");
            stbTemp.AppendLine(" eval(aspxcallbackpanel).PerformCallback(parametro);");
            stbTemp.AppendLine("}");
            stbTemp.AppendLine("");
            stbTemp.AppendLine("function fnFecharPopup(aspxpopup) {");
            stbTemp.AppendLine(" eval(aspxpopup).Hide();");
            stbTemp.AppendLine(" return false;");
            stbTemp.AppendLine("}");
            stbTemp.AppendLine("");
            stbTemp.AppendLine("function fnSalvar(aspxloadingpanel, aspxcallbackpanel, parametro) {");
            stbTemp.AppendLine(" eval(aspxloadingpanel).Show();");
            stbTemp.AppendLine(" eval(aspxcallbackpanel).PerformCallback(parametro);");
            stbTemp.AppendLine("}");
            stbTemp.AppendLine("");

            return stbTemp.ToString();
        }

        /// <summary>
        /// Defines TabEnter and calls it immediately, so jQuery ($) must already be loaded when
        /// this block runs. The keypress handlers are bound at document ready, so only inputs
        /// present then make Enter move focus forward.
        /// </summary>
        protected string SetScriptTabEnter()
        {
            StringBuilder stbTemp = new StringBuilder();

            stbTemp.AppendLine("");
            stbTemp.AppendLine("function TabEnter() {");
            stbTemp.AppendLine("");
            stbTemp.AppendLine("    $(document).ready(function () {");
            stbTemp.AppendLine("");
            // jQuery ':button' matches button elements and input type=button, not input
            // type=submit, so submit inputs still get this handler.
            stbTemp.AppendLine("        $(\"input\").not($(\":button\")).keypress(function (evt) {");
            stbTemp.AppendLine("            if (evt.keyCode == 13 || evt.which == 13) {");
            stbTemp.AppendLine("                iname = $(this).val();");
            // An input whose value is 'Submit' falls through with undefined, leaving the browser's
            // normal Enter behaviour in place.
            stbTemp.AppendLine("                if (iname !== 'Submit') {");
            stbTemp.AppendLine("");
            // All focusable candidates in the nearest form (or the body) in document order; index
            // is the position of the input that received Enter.
            stbTemp.AppendLine("                    var fields = $(this).parents('form:eq(0),body').find('button, a, input, textarea, select');");
            stbTemp.AppendLine("");
            stbTemp.AppendLine("                    var index = fields.index(this);");
            stbTemp.AppendLine("");
            stbTemp.AppendLine("                   // Se for um botão do Popup, executar o seu click ****************************************************");
            // When the input that received Enter is itself a submit whose name contains btnOK or
            // btnNao, Enter clicks it instead of moving focus.
            stbTemp.AppendLine("                   var tipo = fields[index].type;");
            stbTemp.AppendLine("                   if (tipo == \"submit\") { ");
            stbTemp.AppendLine("                     if ((fields[index].name.indexOf(\"btnOK\") >= 0) || (fields[index].name.indexOf(\"btnNao\") >= 0)) {");
            stbTemp.AppendLine("                         fields.eq(index).click();");
            stbTemp.AppendLine("                         return false;");
            stbTemp.AppendLine("                      }");
            stbTemp.AppendLine("                   }");
            stbTemp.AppendLine("                   // ***************************************************************************************************");
            stbTemp.AppendLine("");
            stbTemp.AppendLine("                    tipo = \"hidden\";");
            stbTemp.AppendLine("");
            // Walks forward from the current field. It skips hidden, image and empty-type
            // elements, names containing SearchControl, and read-only or disabled fields that are
            // not submits, then focuses the first field that passes. Example: input, hidden,
            // read-only input, select — Enter on the first input focuses the select.
            stbTemp.AppendLine("                    while (index > -1 && (index + 1) < fields.length) {");
            stbTemp.AppendLine("");
            stbTemp.AppendLine("                        tipo = fields[index + 1].type;");
            stbTemp.AppendLine("");
            stbTemp.AppendLine("                        if ((tipo == \"hidden\") || (tipo == \"image\") || (tipo == \"\"))");
            stbTemp.AppendLine("                            index += 1;");
            stbTemp.AppendLine("                        else {");
            stbTemp.AppendLine("");
            stbTemp.AppendLine("                                 var fieldname = fields[index + 1].name;");
            stbTemp.AppendLine("                                 if (fieldname.indexOf(\"SearchControl\") >= 0)");
            stbTemp.AppendLine("                                     index += 1;");
            stbTemp.AppendLine("                                 else    ");
            stbTemp.AppendLine("                                 {");
            stbTemp.AppendLine("");
            stbTemp.AppendLine("                                     var somenteLeitura = (fields[index + 1].readOnly == true) || (fields[index + 1].disabled == true);    ");
            stbTemp.AppendLine("                                     if (somenteLeitura && tipo != \"submit\")");
            stbTemp.AppendLine("                                         index += 1;");
            stbTemp.AppendLine("                                     else");
            stbTemp.AppendLine("                                     {");
            stbTemp.AppendLine("                                         fields.eq(index + 1).focus();");
            stbTemp.AppendLine("");
            stbTemp.AppendLine("");
            stbTemp.AppendLine("                                         return false;");
            stbTemp.AppendLine("                                     }");
            stbTemp.AppendLine("                                 }");
            stbTemp.AppendLine("                        }");
            stbTemp.AppendLine("                    }");
            stbTemp.AppendLine("");
            // When no later field qualifies, Enter is still suppressed.
            stbTemp.AppendLine("                    return false;");
            stbTemp.AppendLine("                }");
            stbTemp.AppendLine("            }");
            stbTemp.AppendLine("        });");
            stbTemp.AppendLine("    });");
            stbTemp.AppendLine("");
            stbTemp.AppendLine("}");
            stbTemp.AppendLine(" ");
            stbTemp.AppendLine("TabEnter();");

            return stbTemp.ToString();
        }

        #region overrides
        /// <summary>
        /// In the designer, neither base initialisation nor the script registration runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            if (!this.DesignMode)
            {
                base.OnInit(e);
                this.CriarScriptsJS();
            }
        }

        /// <summary>
        /// Runs only when the master page implements IHiddenFieldSessao. Session.Timeout is in
        /// minutes, so 20 becomes "1200" seconds. The registered script clears the client timer
        /// contadorSessao, sets timeOut and schedules EncerrarSession after 2000 ms; all of these
        /// are client globals referenced by name.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            IHiddenFieldSessao iHidden = this.Master as IHiddenFieldSessao;
            if (iHidden != null)
            {
                iHidden.TempoSessao = (HttpContext.Current.Session.Timeout * 60).ToString();
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "EndSession", "clearTimeout(contadorSessao); \r\n timeOut=" + iHidden.TempoSessao + "; \r\n contadorSessao = setTimeout(EncerrarSession, 2000);", true);
            }
        }

        /// <summary>
        /// Runs after base prerender so the editors' Visible and ClientEnabled reflect every event
        /// handler of the request before the clearing script is built.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            CriarScriptControleValidationLimpar();
        }
        #endregion

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Maps the message type to a dialog title. ALERTA, INFORMACAO and any unlisted value keep
        /// the default "Aviso", ERRO gives "Erro" and OK gives "Confirmação". Because evento is
        /// dynamic, a missing tipoMensagem member fails at runtime binding.
        /// </summary>
        private string getTituto(dynamic evento)
        {
            string retorno = "Aviso";

            if ((TiposMensagens)evento.tipoMensagem == TiposMensagens.ALERTA)
                retorno = "Aviso";

            if ((TiposMensagens)evento.tipoMensagem == TiposMensagens.INFORMACAO)
                retorno = "Aviso";

            if ((TiposMensagens)evento.tipoMensagem == TiposMensagens.ERRO)
                retorno = "Erro";

            if ((TiposMensagens)evento.tipoMensagem == TiposMensagens.OK)
                retorno = "Confirmação";

            return retorno;
        }

        /// <summary>
        /// Depth-first walk of the whole control tree. For each DevExpress editor whose
        /// ValidationSettings marks it required, that has a client instance name and is visible, it
        /// appends a guarded client snippet. The snippet temporarily enables a client-disabled
        /// editor, calls SetIsValid(true) and disables it again. Control.Visible is false when any
        /// ancestor is hidden, so editors inside hidden containers are skipped.
        /// </summary>
        private void BuscarControle(ControlCollection controlCollection)
        {
            foreach (Control c in controlCollection)
            {
                if (c is ASPxEditBase)
                {
                    var tipo = c.GetType();
                    // ValidationSettings is looked up by reflection because not every ASPxEditBase
                    // subtype exposes it.
                    var pp = tipo.GetProperty("ValidationSettings");

                    if (pp != null)
                    {
                        var valSet = pp.GetValue(c, null) as DevExpress.Web.ASPxEditors.ValidationSettings;
                        var editBase = c as ASPxEditBase;
                        if (valSet != null && editBase != null)
                            if (valSet.RequiredField.IsRequired && !string.IsNullOrEmpty(editBase.ClientInstanceName) && editBase.Visible)
                            {
                                // The typeof guard skips editors whose client object was never
                                // created; for instance "txtA" the output is if(typeof(txtA) !=
                                // 'undefined'){try {txtA.SetIsValid(true);} catch {}}.
                                this.controlesLimpar.Append("if(typeof(").Append(editBase.ClientInstanceName).Append(") != 'undefined'){");
                                if (!editBase.ClientEnabled)
                                {
                                    this.controlesLimpar.Append(editBase.ClientInstanceName).Append(".SetEnabled(true);");
                                }
                                this.controlesLimpar.Append("try {");
                                this.controlesLimpar.Append(editBase.ClientInstanceName).Append(".SetIsValid(true);");
                                this.controlesLimpar.Append("} catch {}");
                                if (!editBase.ClientEnabled)
                                {
                                    this.controlesLimpar.Append(editBase.ClientInstanceName).Append(".SetEnabled(false);");
                                }
                                this.controlesLimpar.Append("}");
                            }
                    }

                }

                // Recursion continues into children whether or not the current control matched.
                BuscarControle(c.Controls);
            }
        }

        /// <summary>
        /// Rebuilds the snippet from scratch on each call, so nothing from an earlier pass carries
        /// over.
        /// </summary>
        private void CriarScriptControleValidationLimpar()
        {
            this.controlesLimpar = new StringBuilder();
            this.BuscarControle(this.Controls);
            if (!string.IsNullOrEmpty(this.controlesLimpar.ToString()))
            {
                // The snippet is wrapped in a double-quoted string for setTimeout with a 200 ms
                // delay; it only contains single quotes, so the string is not broken.
                string strRetorno = string.Format("setTimeout(\"{0}\",200)", this.controlesLimpar.ToString());
                // A new GUID key keeps this registration from colliding with any other startup
                // script.
                ScriptManager.RegisterStartupScript(this, this.GetType(), Guid.NewGuid().ToString(), strRetorno, true);
            }
        }

        #endregion

        #region Propriedades Publicas

        public static string urlSistema
        {
            get
            {
                var aplicacao = HttpContext.Current.Request.ApplicationPath == "/" ? "" : HttpContext.Current.Request.ApplicationPath;
                return HttpContext.Current.Request.Url.Scheme + "://" + HttpContext.Current.Request.Url.Authority + aplicacao;
            }
        }

        /// <summary>
        /// Plain get/set over _idTela; nothing in this class reads it.
        /// </summary>
        public string idTela
        {
            get { return this._idTela; }
            set { this._idTela = value; }
        }



        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Adiciona Itens na Barra Lateral
        /// </summary>
        /// <param name="c">Controle - normalmente Um HTML Table</param>
        public void adicionarItensBarraLateral(Control c)
        {
            // Both the master and the found control are dynamic, so AdicionarItens is bound at
            // runtime against the control's actual type. Any failure inside the try, including a
            // null or non-matching sidebar, is swallowed. The FindControl call sits outside the
            // try.
            dynamic master = this.Master;
            var barraLateral = master.FindControl("barraLateral");
            try
            {
                barraLateral.AdicionarItens(c);
            }
            catch
            {
            }
            finally
            {
                master = null;
                barraLateral = null;
            }
        }

        #region Msg Mensagem1
        /// <summary>
        /// Mostra a dialog box na tela      
        /// </summary>
        public static void MsgDialog1(dynamic objDialog, string Titulo, string Mensagem, PageMain.TiposMensagens Icone, ICollection ColMensagem, bool isModal = true, string RetornoJavaScript = "")
        {
            // Sets the dialog properties without showing it; the caller is responsible for
            // displaying it.
            objDialog.Titulo = Titulo;
            objDialog.Mensagem = Mensagem;
            objDialog.Icone = Icone.ToString();
            objDialog.Confirmacao = false;
            // A null collection leaves the dialog's existing ColMensagem untouched instead of
            // clearing it.
            if (ColMensagem != null)
            {
                objDialog.ColMensagem = ColMensagem;
            }

            objDialog.FormModal = isModal;
            objDialog.RetornoJavaScript = RetornoJavaScript;
        }

        public static void MsgDialog1(dynamic objDialog, string TituloConfirmacao, string MensagemConfirmacao, string RetornoJavaScript = "", bool isModal = true)
        {
            // Confirmation variant with the fixed "ALERTA" icon and Confirmacao true; it does not
            // touch ColMensagem.
            objDialog.Titulo = TituloConfirmacao;
            objDialog.Mensagem = MensagemConfirmacao;
            objDialog.Icone = "ALERTA";
            objDialog.Confirmacao = true;
            objDialog.RetornoJavaScript = RetornoJavaScript;
            objDialog.FormModal = isModal;
        }

        public static void MsgDialog2(dynamic objDialog, string TituloConfirmacao, string MensagemConfirmacao, string RetornoJavaScript = "", string RetornoCancelarJavaScript = "", bool isModal = true)
        {
            // Two-callback confirmation with the "OK" icon: RetornoJavaScript and
            // RetornoCancelarJavaScript are stored separately.
            objDialog.Titulo = TituloConfirmacao;
            objDialog.Mensagem = MensagemConfirmacao;
            objDialog.Icone = "OK";
            objDialog.Confirmacao = true;
            objDialog.RetornoJavaScript = RetornoJavaScript;
            objDialog.RetornoCancelarJavaScript = RetornoCancelarJavaScript;
            objDialog.FormModal = isModal;
        }

        /// <summary>
        /// WebMethod(true) enables session state for this page method. Type.GetType with a name
        /// that is not assembly-qualified searches only the calling assembly and mscorlib, and an
        /// unresolved type returns "{}". Example: InvokeServiceRequest('Ns.T,
        /// Asm','Soma',ok,fail,1,2) invokes T.Soma(1,2); a result of 3 returns the string "3".
        /// </summary>
        [WebMethod(true)]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public static string PageServiceRequest(string typeName, string methodName, object[] args)
        {
            Type t = Type.GetType(typeName);

            if (t != null)
            {
                if (!MetodoServicoPermitido(t, methodName))
                {
                    // A method that does not exist and a method that is not permitted raise the
                    // same exception.
                    throw new MissingMethodException(t.FullName, methodName);
                }

                // Matching is case-insensitive and limited to public static methods; a null args
                // array becomes an empty array, so parameterless methods can be called.
                object result = t.InvokeMember(methodName, BindingFlags.Static | BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.IgnoreCase,
                                               null, null, args ?? (new Object[] { }));

                if (result != null)
                {
                    // Strings and value types are returned through ToString, so true becomes
                    // "True" and numbers follow the server culture; other objects are serialized
                    // to JSON; a null result returns "{}".
                    if (result is string || result.GetType().IsValueType)
                    {
                        return result.ToString();
                    }
                    else
                    {
                        JavaScriptSerializer serializer = new JavaScriptSerializer();
                        return serializer.Serialize(result);
                    }
                }
            }

            return "{}";
        }

        /// <summary>
        /// Collects every public static overload with the name, ignoring case. It requires at least
        /// one, and every one must carry WebMethodAttribute, because InvokeMember may pick any
        /// overload from the arguments. Example: Soma(int,int) marked and Soma(string) unmarked is
        /// rejected. An empty name returns false.
        /// </summary>
        private static bool MetodoServicoPermitido(Type t, string methodName)
        {
            if (string.IsNullOrEmpty(methodName))
                return false;

            var metodos = t.GetMethods(BindingFlags.Static | BindingFlags.Public)
                           .Where(m => string.Equals(m.Name, methodName, StringComparison.OrdinalIgnoreCase))
                           .ToList();

            return metodos.Count > 0 && metodos.All(m => m.IsDefined(typeof(WebMethodAttribute), false));
        }

        /// <summary>
        /// Registra o proxy do PageMethods que da o suporte ao método InvokeServiceRequest (O Script deve estar na mesma página do PageMethod (com.aspx.cs))
        /// </summary>
        public void RegisterPageServiceRequestProxy()
        {
            // The client function passes every argument after the first four as the args array. It
            // relies on the PageMethods proxy, which exists only when the ScriptManager has page
            // methods enabled, and does nothing if PageServiceRequest is absent. Exceptions thrown
            // while starting the call are shown with alert.
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(),
                "PageServiceRequestProxy",
                "function InvokeServiceRequest(typeName,methodName,successCallback,failureCallback){" +
                  "if(PageMethods.PageServiceRequest){" +
                  "try{" +
                    "var parms=[];" +
                    "for(var i=4;i<arguments.length;i++){" +
                      "parms.push(arguments[i]);" +
                    "}" +
                    "PageMethods.PageServiceRequest(typeName,methodName,parms,successCallback,failureCallback);" +
                  "}catch(e){alert(e.toString());}" +
                  "}" +
                "}", true);
        }

        #endregion

        #region Msg Mensagem2
        /// <summary>
        /// evento must expose Message, tipoMensagem and pErrorCollection at runtime; the title
        /// comes from getTituto.
        /// </summary>
        public void MsgDialog(dynamic objDialog, dynamic evento, bool isModal = true, string RetornoJavaScript = "")
        {
            this.MsgDialog(objDialog, this.getTituto(evento), evento.Message, (TiposMensagens)evento.tipoMensagem, evento.pErrorCollection, isModal, RetornoJavaScript);
        }

        /// <summary>
        /// Central overload that the others funnel into. It fills the dialog, uses NomeInstancia or
        /// the default instance "PopupControlMessageDialog", and registers the show script.
        /// </summary>
        public void MsgDialog(dynamic objDialog, string Titulo, string Mensagem, PageMain.TiposMensagens Icone, ICollection ColMensagem, bool isModal = true, string RetornoJavaScript = "")
        {
            string obj = null;

            MsgDialog1(objDialog, Titulo, Mensagem, Icone, ColMensagem, isModal, RetornoJavaScript);

            if (string.IsNullOrEmpty(objDialog.NomeInstancia))
            {
                obj = "PopupControlMessageDialog";
            }
            else
            {
                obj = objDialog.NomeInstancia;
            }

            // On callback requests the script is not registered, so only the dialog properties
            // change.
            if (!this.Page.IsCallback)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "MostrarCaixaMensagem", $"ShowMessageDialogPorNomeInstancia('{ obj }');", true);
            }
        }

        /// <summary>
        /// One message supplies the text and its Status as the icon. Otherwise the text is empty
        /// and the icon is OK for SUCESSO and ERRO for any other status. With more than one
        /// message, all of them go to the collection. Example: two messages with FALHA give
        /// "Aviso", "", ERRO and a two-item list. A status other than FALHA gives the title
        /// "Concluído", even with an ERRO icon.
        /// </summary>
        public void MsgDialog(dynamic objDialog, Resultado r, bool isModal = true, string RetornoJavaScript = "")
        {
            List<clsError> listMensagem = new List<clsError>();

            if (r.Mensagens.Count > 1)
            {
                foreach (Resultado.Mensagem m in r.Mensagens)
                {
                    listMensagem.Add(new clsError() { ErrDescription = m.Texto });
                }
            }
            this.MsgDialog(objDialog, r.Status == StatusResultado.FALHA ? "Aviso" : "Concluído", r.Mensagens.Count == 1 ? r.Mensagens[0].Texto : "", (TiposMensagens)(r.Mensagens.Count == 1 ? (int)r.Mensagens[0].Status : (r.Status == StatusResultado.SUCESSO) ? (int)TiposMensagens.OK : (int)TiposMensagens.ERRO), r.Mensagens.Count > 1 ? listMensagem : null, isModal, RetornoJavaScript);
        }

        /// <summary>
        /// Prefixes "Erro não tratado: " to the exception message and shows it without a detail
        /// collection.
        /// </summary>
        public void MsgDialog(dynamic objDialog, Exception ex, bool isModal = true, string RetornoJavaScript = "")
        {
            this.MsgDialog(objDialog, "Erro", string.Format("Erro não tratado: {0}", ex.Message), TiposMensagens.ERRO, null, isModal, RetornoJavaScript);
        }


        /// <summary>
        /// Same as the Resultado overload, but with a caller-supplied title and INFORMACAO instead
        /// of ERRO as the fallback icon for non-success.
        /// </summary>
        [Obsolete]
        public void MsgDialog(dynamic objDialog, string Titulo, Resultado r, bool isModal = true, string RetornoJavaScript = "")
        {
            List<clsError> listMensagem = new List<clsError>();

            if (r.Mensagens.Count > 1)
            {
                foreach (Resultado.Mensagem m in r.Mensagens)
                {
                    listMensagem.Add(new clsError() { ErrDescription = m.Texto });
                }
            }
            this.MsgDialog(objDialog, Titulo, r.Mensagens.Count == 1 ? r.Mensagens[0].Texto : "", (TiposMensagens)(r.Mensagens.Count == 1 ? (int)r.Mensagens[0].Status : (r.Status == StatusResultado.SUCESSO) ? (int)TiposMensagens.OK : (int)TiposMensagens.INFORMACAO), r.Mensagens.Count > 1 ? listMensagem : null, isModal, RetornoJavaScript);
        }


        /// <summary>
        /// Confirmation dialog that is also shown. Its distinct key
        /// "MostrarCaixaMensagemConfirmacao" lets it be registered in the same request as a normal
        /// message. A call with three strings binds here.
        /// </summary>
        public void MsgDialog(dynamic objDialog, string TituloConfirmacao, string MensagemConfirmacao, string RetornoJavaScript = "", bool isModal = true)
        {
            string obj = null;

            objDialog.Titulo = TituloConfirmacao;
            objDialog.Mensagem = MensagemConfirmacao;
            objDialog.Icone = "ALERTA";
            objDialog.Confirmacao = true;
            objDialog.RetornoJavaScript = RetornoJavaScript;
            objDialog.FormModal = isModal;

            if (string.IsNullOrEmpty(objDialog.NomeInstancia))
            {
                obj = "PopupControlMessageDialog";
            }
            else
            {
                obj = objDialog.NomeInstancia;
            }

            if (!this.Page.IsCallback)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "MostrarCaixaMensagemConfirmacao", $"ShowMessageDialogPorNomeInstancia('{ obj }');", true);
            }
        }

        public void MsgDialog_ConfirmarExclusao(dynamic objDialog, string RetornoJavaScript = "")
        {
            // The fourth argument is a string, so this binds to the confirmation overload, not to
            // the icon overload.
            this.MsgDialog(objDialog, "Confirmação", "Confirma exclusão desse registro?", RetornoJavaScript);
        }

        public void MsgDialog_Registro_Nao_Selecionado(dynamic objDialog, string RetornoJavaScript)
        {
            this.MsgDialog(objDialog, "Informação", "Informe um registro antes de executar essa ação.", TiposMensagens.INFORMACAO, null, true, RetornoJavaScript);
        }

        public void MsgDialog_Existe_Vinculo(dynamic objDialog, string RetornoJavaScript = "")
        {
            this.MsgDialog(objDialog, "Informação", "Não é possível excluir, o registro está sendo utilizado!", TiposMensagens.INFORMACAO, null, true, RetornoJavaScript);
        }

        public void MsgDialog_Erro_Excluir(dynamic objDialog, ICollection ColMensagem = null, string RetornoJavaScript = "")
        {
            // This one is non-modal, unlike the other preset messages.
            this.MsgDialog(objDialog, "Erro", "Erro durante a tentativa de exclusão.", TiposMensagens.ERRO, ColMensagem, false, RetornoJavaScript);
        }

        public void MsgDialog_Falha_Carregar(dynamic objDialog, string RetornoJavaScript = "")
        {
            this.MsgDialog(objDialog, "Erro", "Não foi possível carregar corretamente os dados.", TiposMensagens.ERRO, null, true, RetornoJavaScript);
        }

        public void MsgDialog_Gravar_Erro(dynamic objDialog, ICollection ColMensagem = null, string RetornoJavaScript = "")
        {
            this.MsgDialog(objDialog, "Erro", "Não foi possível gravar os dados.", TiposMensagens.ERRO, ColMensagem, true, RetornoJavaScript);
        }

        public void MsgDialog_Gravados_Com_Sucesso(dynamic objDialog, string RetornoJavaScript = "")
        {
            this.MsgDialog(objDialog, "Concluído", "Dados gravados com sucesso.", TiposMensagens.OK, null, true, RetornoJavaScript);
        }

        public void MsgDialog_Gravados_Com_Sucesso(dynamic objDialog, object codigo, string RetornoJavaScript = "")
        {
            // codigo is concatenated through its string form; null adds nothing.
            this.MsgDialog(objDialog, "Concluído", "Dados gravados com sucesso. Código gerado: " + codigo, TiposMensagens.OK, null, true, RetornoJavaScript);
        }

        public void MsgDialog_Excluido_Com_Sucesso(dynamic objDialog, string RetornoJavaScript = "")
        {
            this.MsgDialog(objDialog, "Concluído", "Registro excluído com sucesso!", PageMain.TiposMensagens.OK, null, true, RetornoJavaScript);
        }
        #endregion

        /// <summary>
        /// Registers the clear script before the hide script, in that order.
        /// </summary>
        public void ClearHideSummaryValidation(string strValidationGroup)
        {
            this.ClearSummaryValidation(strValidationGroup);
            this.HideSummaryValidation();
        }

        public void ClearSummaryValidation(string strValidationGroup)
        {
            // Each call uses a GUID key, so repeated calls register repeated scripts.
            string strScript = "ASPxClientEdit.ClearGroup('" + strValidationGroup + "', true);";
            ScriptManager.RegisterStartupScript(this, this.GetType(), Guid.NewGuid().ToString(), strScript, true);
        }

        public void HideSummaryValidation()
        {
            // Refers to the client instance ASPxPopupValidationControl by that exact name.
            ScriptManager.RegisterStartupScript(this, this.GetType(), Guid.NewGuid().ToString(), "ASPxPopupValidationControl.Hide();", true);
        }

        /// <summary>
        /// Builds the confirm action: an optional loading-panel Show followed by __doPostBack. For
        /// example, panel "lp", UppName "upp1" and EventName "Salvar" give "lp.Show();
        /// __doPostBack('upp1', 'Salvar');". The action is passed as RetornoJavaScript of the
        /// confirmation overload, so it runs on confirm.
        /// </summary>
        public void MensagemConfirmacaoUpp(dynamic objDialog, string Titulo, string Mensagem, string UppName, string UppLoadingPanel, string EventName)
        {
            string strLoadingPanel = "";
            if (!string.IsNullOrEmpty(UppLoadingPanel))
            {
                strLoadingPanel = UppLoadingPanel + ".Show(); ";
            }

            this.MsgDialog(objDialog, Titulo, Mensagem, strLoadingPanel + "__doPostBack('" + UppName + "', '" + EventName + "');");
        }

        /// <summary>
        /// JavaScriptStringEncode escapes quotes and line breaks so the message cannot end the
        /// alert literal early. The script is registered on pg and its type under the key
        /// "Startup".
        /// </summary>
        public virtual void MsgBox(Page pg, string msg)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("alert('");
            str.Append(HttpUtility.JavaScriptStringEncode(msg));
            str.Append("')");
            ScriptManager.RegisterStartupScript(pg, pg.GetType(), "Startup", str.ToString(), true);
        }

        public void SalvaArquivo(string FileName, byte[] FileContent)
        {
            // File.Create truncates an existing file; a relative name resolves against the process
            // working directory.
            System.IO.FileStream fs = System.IO.File.Create(FileName);
            fs.Write(FileContent, 0, FileContent.Length);
            fs.Close();
        }

        /// <summary>
        /// Null or empty input returns null, not an empty array. For example, "3,5,8" gives
        /// [3,5,8]. Convert.ToInt32 accepts surrounding spaces, as in "3, 5", but an empty or
        /// non-numeric segment such as "3,,5" throws FormatException.
        /// </summary>
        protected int[] RetornaArrayId(string ids)
        {
            string[] idsv = (ids ?? string.Empty).Split(',');
            int[] result = null;
            if (!string.IsNullOrEmpty(ids))
            {
                result = new int[idsv.Length];
                for (int i = 0; i < idsv.Length; i++)
                {
                    result[i] = Convert.ToInt32(idsv[i]);
                }
            }

            return result;
        }

        #region Habilitacao
        /// <summary>
        /// Empty hook for derived pages to override.
        /// </summary>
        public virtual void AfterAlterarHabilitacao(bool enable)
        {
        }

        /// <summary>
        /// Empty hook for derived pages to override.
        /// </summary>
        public virtual void BeforeAlterarHabilitacao(bool enable)
        {
        }

        /// <summary>
        /// Empty hook for derived pages to override.
        /// </summary>
        public virtual void OnAlterarHabilitacaoEtapa(bool enable)
        {

        }

        /// <summary>
        /// Returns null by default; derived pages override it to supply their own list.
        /// </summary>
        public virtual List<Control> GetListControlesIgnorar()
        {
            return null;
        }

        /// <summary>
        /// Sets the state on both the master and its barraLateral control through runtime binding.
        /// Unlike adicionarItensBarraLateral there is no try, so a missing member or a null control
        /// throws.
        /// </summary>
        public void SetarEstadoBarraLateral(BarraLateralEstado estado)
        {
            dynamic master = this.Master;
            master.SetarEstadoBarraLateral(estado);
            var barraLateral = master.FindControl("barraLateral");
            barraLateral.SetarEstado(estado);
            master = null;
            barraLateral = null;
        }
        #endregion


        #endregion
    }
}
