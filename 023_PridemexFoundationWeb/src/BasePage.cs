/*
 * A base Web Forms page that shows result and confirmation messages through a MessageDialog found
 * in the form, and runs the callback tied to whichever button the user answers with. Each
 * ExibeMensagem or ExibeMensagemConfirmacao call clears the session-held callback dictionaries and
 * stores the new callbacks under the Confirm or Cancel command name. When the dialog raises
 * Command on a later postback, RaiseMessageCommand looks up that name and invokes the stored
 * method on the current page, on a control found by ID, or on a QuickWizard step control. OnLoad
 * must bind the dialogs before any message is shown, and OnInit registers a client script that
 * stops Enter from submitting through plain inputs.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web;
using Pridemex.NewFramework.Web.Controls;

#endregion

namespace Pridemex.Foundation.Web
{
    /// <summary>
    /// Derived pages inherit the dialog wiring, the message helpers and the Enter-key script.
    /// </summary>
    public class BasePage : Page, IMessagePage, IGlobalBag, IGlobalBag<GlobalState>
    {
        /// <summary>
        /// Assigned only by SetMessageControl; every message helper calls ShowMessage on it, so
        /// those helpers need a MessageDialog bound first.
        /// </summary>
        protected MessageDialog _ucMessage;
        protected ListMessageDialog _ucListMessage;
        #region Fields

        /// <summary>
        /// Callbacks are kept across postbacks, keyed by the command name that the dialog reports
        /// back when the user answers. They are bound to the page, which cannot be serialized, so
        /// they live in the session (per page type) rather than in ViewState.
        /// </summary>
        [Persist(EnumLocation.Session), CheckNull()]
        protected Dictionary<string, Action> MessageActions { get; set; }

        /// <summary>
        /// Holds handlers that take the dialog's sender and MessageEventArgs, keyed by the same
        /// command names as MessageActions.
        /// </summary>
        [Persist(EnumLocation.Session), CheckNull()]
        protected Dictionary<string, MessageCommandEventHandler> MessageEvents { get; set; }
        #endregion

        #region Propriedades
        /// <summary>
        /// Returns GlobalState.Current on each access; nothing is cached on the page.
        /// </summary>
        public GlobalState Global
        {
            get
            {
                return GlobalState.Current;
            }
        }

        public MessageDialog ucMessage
        {
            get
            {
                return _ucMessage;
            }
        }

        public ListMessageDialog ucListMessage
        {
            get
            {
                return _ucListMessage;
            }
        }

        public string EventArgument
        {
            get
            {
                return this.GetEventArgument();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Searches the form's control tree recursively; if no MessageDialog exists the field is
        /// left unset.
        /// </summary>
        protected void SetMessageControl()
        {
            var msgDialog = this.Form.FindControlOfTypeRecursive<MessageDialog>();

            if (msgDialog.IsNotNull())
            {
                this.SetMessageControl(msgDialog);
            }
        }

        protected void SetMessageControl(MessageDialog message)
        {
            _ucMessage = message;

            // Subscribing here routes every answer from the dialog into RaiseMessageCommand.
            _ucMessage.Command += new MessageCommandEventHandler(ucMsgDialog_CommandExecute);
        }

        protected void SetListMessageControl()
        {
            var msgDialog = this.Form.FindControlOfTypeRecursive<ListMessageDialog>();

            if (msgDialog.IsNotNull())
            {
                this.SetListMessageControl(msgDialog);
            }
        }

        protected void SetListMessageControl(ListMessageDialog message)
        {
            _ucListMessage = message;
        }

        /// <summary>
        /// Looks up the command name in both dictionaries and takes the target from the handler, or
        /// else from the action. If the target is a Page, the stored method runs on this page
        /// instance; if it is a Control, the control with the same ID is found on this page,
        /// falling back to the QuickWizard's step control. The stored method is re-invoked through
        /// reflection on that instance, so it runs on this request's objects and not on the
        /// delegate's captured target.
        /// </summary>
        private void RaiseMessageCommand(object sender, MessageEventArgs e)
        {
            if (e.CommandName.IsNotEmpty())
            {
                var eventHandler = this.MessageEvents.TryGetValue(e.CommandName);
                var action = this.MessageActions.TryGetValue(e.CommandName);
                var target = eventHandler.IsNotNull()
                    ? eventHandler.Target
                    : action.IsNotNull() ? action.Target : null;

                if (target.IsNotNull())
                {
                    var control = (Control)this;
                    if (!target.IsOfTypeOrInherits<Page>())
                    {
                        var controlTarget = target.CastAs<Control>();
                        // A target that is not a Control cannot be re-found on this page, so its
                        // delegates are called directly.
                        if (controlTarget.IsNull())
                        {
                            // Callbacks whose target is neither the page nor a control run on their own target.
                            if (action.IsNotNull())
                            {
                                action();
                            }
                            if (eventHandler.IsNotNull())
                            {
                                eventHandler(sender, e);
                            }
                            // Clearing control skips the reflective calls below, so these
                            // callbacks do not run a second time.
                            control = null;
                        }
                        else
                        {
                            // Matches by ID because the stored target is a control from the
                            // request that showed the dialog.
                            control = this.FindControlRecursive(controlTarget.ID);

                            if (control.IsNull())
                            {
                                var qWizard = this.FindControlOfTypeRecursive<QuickWizard>();
                                if (qWizard.IsNotNull())
                                {
                                    control = qWizard.GetStepControl();
                                }
                            }
                        }
                    }

                    if (control.IsNotNull())
                    {
                        if (action.IsNotNull())
                        {
                            // If both an action and a handler exist for the name, the action runs
                            // first.
                            action.Method.Invoke(control, null);
                        }
                        if (eventHandler.IsNotNull())
                        {
                            eventHandler.Method.Invoke(control, new object[] { sender, e });
                        }
                    }
                }
            }

            // Runs for every dialog command, including an empty command name or one with no stored
            // callback.
            OnMessageCommand(e);
        }

        /// <summary>
        /// Overridable hook with an empty default body; it receives every dialog answer after any
        /// stored callback has run.
        /// </summary>
        public virtual void OnMessageCommand(MessageEventArgs e)
        {
        }

        #region ExibeMensagem
        /// <summary>
        /// Shows the dialog with an empty confirm command name, so RaiseMessageCommand finds no
        /// callback for the answer.
        /// </summary>
        public void ExibeMensagem(Result resultado, bool isExibeSucesso = true)
        {
            ExibeMensagem(resultado, string.Empty, isExibeSucesso);
        }

        /// <summary>
        /// Nothing is shown when the result has no web message text. With isExibeSucesso false, a
        /// result of type Sucesso is suppressed, but any other type still shows. The dialog title
        /// is the display string of the mapped message type.
        /// </summary>
        private void ExibeMensagem(Result resultado, string eventConfirm, bool isExibeSucesso = true)
        {
            var msg = resultado.GetWebMessageString();

            if (msg.IsNotEmpty())
            {
                if (isExibeSucesso || resultado.Tipo != EnumTipoResultado.Sucesso)
                {
                    var tipo = resultado.Tipo.GetMessageType();
                    this.ucMessage.ShowMessage(tipo.GetDisplayString(), msg, tipo, eventConfirm);
                }
            }
        }

        public void ExibeMensagem(Result resultado, Action eventConfirm, bool isExibeSucesso = true)
        {
            // Clearing both dictionaries before storing means only the callback of the most
            // recent dialog survives.
            MessageEvents.Clear();
            MessageActions.Clear();

            // The Confirm command name is the key that RaiseMessageCommand later receives as
            // e.CommandName.
            var evtConfirm = EnumMessageCommandType.Confirm.AsString();
            MessageActions.TrySetValue(evtConfirm, eventConfirm);

            ExibeMensagem(resultado, evtConfirm, isExibeSucesso);
        }

        public void ExibeMensagem(Result resultado, MessageCommandEventHandler eventConfirm, bool isExibeSucesso = true)
        {
            // Clears both dictionaries, so no Action stored under the Confirm name by an earlier
            // call runs on confirm.
            MessageEvents.Clear();
            MessageActions.Clear();

            var evtConfirm = EnumMessageCommandType.Confirm.AsString();
            MessageEvents.TrySetValue(evtConfirm, eventConfirm);

            ExibeMensagem(resultado, evtConfirm, isExibeSucesso);
        }

        /// <summary>
        /// Shows a message without a callback, using an empty confirm command name.
        /// </summary>
        public void ExibeMensagem(Pridemex.Foundation.Core.EnumTipoResultado tipo, string mensagem)
        {
            ExibeMensagem(tipo, mensagem, string.Empty);
        }

        /// <summary>
        /// Maps the result type to a dialog message type and uses that type's display string as the
        /// title.
        /// </summary>
        private void ExibeMensagem(Pridemex.Foundation.Core.EnumTipoResultado tipo, string mensagem, string eventConfirm)
        {
            var msgTipo = tipo.GetMessageType();
            this.ucMessage.ShowMessage(msgTipo.GetDisplayString(), mensagem, msgTipo, eventConfirm);
        }

        /// <summary>
        /// Clears both dictionaries first, so only this Action answers Confirm.
        /// </summary>
        public void ExibeMensagem(EnumTipoResultado tipo, string mensagem, Action eventConfirm)
        {
            MessageEvents.Clear();
            MessageActions.Clear();

            var evtConfirm = EnumMessageCommandType.Confirm.AsString();
            MessageActions.TrySetValue(evtConfirm, eventConfirm);

            ExibeMensagem(tipo, mensagem, evtConfirm);
        }

        /// <summary>
        /// Same as the Action overload, but the handler is stored in MessageEvents and later
        /// receives the dialog's sender and event args.
        /// </summary>
        public void ExibeMensagem(Pridemex.Foundation.Core.EnumTipoResultado tipo, string mensagem, MessageCommandEventHandler eventConfirm)
        {
            MessageEvents.Clear();
            MessageActions.Clear();

            var evtConfirm = EnumMessageCommandType.Confirm.AsString();
            MessageEvents.TrySetValue(evtConfirm, eventConfirm);

            ExibeMensagem(tipo, mensagem, evtConfirm);
        }
        #endregion

        #region ExibeMensagemConfirmacao
        private void ExibeMensagemConfirmacao(string mensagem, string eventConfirm)
        {
            ExibeMensagemConfirmacao(mensagem, eventConfirm, null);
        }

        /// <summary>
        /// Passes null as the cancel callback to the three-argument overload, so the Cancel answer
        /// only reaches OnMessageCommand.
        /// </summary>
        public void ExibeMensagemConfirmacao(string mensagem, Action eventConfirm)
        {
            ExibeMensagemConfirmacao(mensagem, eventConfirm, null);
        }

        public void ExibeMensagemConfirmacao(string mensagem, MessageCommandEventHandler eventConfirm)
        {
            ExibeMensagemConfirmacao(mensagem, eventConfirm, null);
        }

        /// <summary>
        /// Shows a Confirm-type dialog whose two buttons report the given confirm and cancel
        /// command names.
        /// </summary>
        private void ExibeMensagemConfirmacao(string mensagem, string eventConfirm, string eventCancel)
        {
            this.ucMessage.ShowMessage(EnumMessageType.Confirm.GetDisplayString(),
                                        mensagem,
                                        EnumMessageType.Confirm,
                                        eventConfirm,
                                        eventCancel);
        }

        /// <summary>
        /// Stores confirm and cancel Actions under separate command names, so each button runs only
        /// its own callback.
        /// </summary>
        public void ExibeMensagemConfirmacao(string mensagem, Action eventConfirm, Action eventCancel)
        {
            MessageEvents.Clear();
            MessageActions.Clear();

            var evtConfirm = EnumMessageCommandType.Confirm.AsString();
            var evtCancel = EnumMessageCommandType.Cancel.AsString();

            MessageActions.TrySetValue(evtConfirm, eventConfirm);
            MessageActions.TrySetValue(evtCancel, eventCancel);

            ExibeMensagemConfirmacao(mensagem, evtConfirm, evtCancel);
        }

        public void ExibeMensagemConfirmacao(string mensagem, MessageCommandEventHandler eventConfirm, MessageCommandEventHandler eventCancel)
        {
            MessageEvents.Clear();
            MessageActions.Clear();
            var evtConfirm = EnumMessageCommandType.Confirm.AsString();
            var evtCancel = EnumMessageCommandType.Cancel.AsString();

            MessageEvents.TrySetValue(evtConfirm, eventConfirm);
            MessageEvents.TrySetValue(evtCancel, eventCancel);

            ExibeMensagemConfirmacao(mensagem, evtConfirm, evtCancel);
        }
        #endregion

        /// <summary>
        /// Registered with the page type and the key "Page_OnStartup", with script tags added by
        /// ScriptManager.
        /// </summary>
        private void AddScripts()
        {
            var script = GetScriptBlockEnter();
            ScriptManager.RegisterClientScriptBlock(this.Page, Page.GetType(), "Page_OnStartup", script, true);
        }

        /// <summary>
        /// Builds a jQuery script that, once the document is ready, returns false from keydown for
        /// key 13 (Enter) on every input except submit buttons, so Enter in those fields does not
        /// submit the form.
        /// </summary>
        public static string GetScriptBlockEnter()
        {
            var script = new StringBuilder();
            script.AppendLine("$(document).ready(function ()");
            script.AppendLine("{");
            script.AppendLine("$(\"input\").not('[type=\"submit\"]').keydown(function(event)");
            script.AppendLine("{");
            script.AppendLine("     if(event.which == 13)");
            script.AppendLine("     {");
            script.AppendLine("       return false;");
            script.AppendLine("     }");
            script.AppendLine("});");
            script.AppendLine("});");

            return script.ToString();
        }

        /// <summary>
        /// Builds a jQuery script in which Enter moves focus to the next input that is not
        /// read-only or disabled, skipping image, submit and hidden inputs. Ctrl+Enter submits the
        /// enclosing form, and inputs with class "last" are left alone. For inputs A, B (read-only)
        /// and C, Enter on A skips B and focuses C. On the last input the loop ends without moving
        /// focus. This class does not register this script itself.
        /// </summary>
        public static string GetScriptTabEnter()
        {
            var script = new StringBuilder();
            script.AppendLine("$(document).ready(function ()");
            script.AppendLine("{");

            script.AppendLine("$('input').keydown(function(event)");
            script.AppendLine("{");
            script.AppendLine(" if(!$(this).hasClass(\"last\"))");
            script.AppendLine(" {");
            script.AppendLine("     if(event.which == 13)");
            script.AppendLine("     {");
            script.AppendLine("         if(event.ctrlKey)");
            script.AppendLine("         {");
            script.AppendLine("             $(this).closest('form').submit();");
            script.AppendLine("         }");
            script.AppendLine("         else");
            script.AppendLine("         {");
            script.AppendLine("             var focusables = $(\":input\").not('[type=\"image\"]').not('[type=\"submit\"]').not('[type=\"hidden\"]');");
            script.AppendLine("             event.stopPropagation();");
            script.AppendLine("             event.preventDefault();");
            script.AppendLine("             var index = focusables.index(this);");
            script.AppendLine("             while (index > -1 && (index + 1) < focusables.length)");
            script.AppendLine("             {");
            script.AppendLine("                 next = focusables.eq(index + 1).length ? focusables.eq(index + 1) : focusables.eq(0);");
            script.AppendLine("                 var isReadOnly = $(next).prop('readOnly') || $(next).prop('disabled'); ");
            script.AppendLine("                 if(!isReadOnly)");
            script.AppendLine("                 {");
            script.AppendLine("                     next.focus();");
            script.AppendLine("                     return false;");
            script.AppendLine("                 }");
            script.AppendLine("                 index += 1;");
            script.AppendLine("             }");
            script.AppendLine("         }");
            script.AppendLine("     }");
            script.AppendLine(" }");
            script.AppendLine("});");
            script.AppendLine("});");

            return script.ToString();
        }
        #endregion


        /// <summary>
        /// Binds the dialogs before base.OnLoad raises Load, so derived pages' Load handlers and
        /// the postback events that follow can already show messages.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            SetMessageControl();
            SetListMessageControl();

            base.OnLoad(e);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Skipped in the designer, where the script has no page to run on.
            if (!this.DesignMode)
            {
                this.AddScripts();
            }
        }

        #region Eventos
        /// <summary>
        /// Forwards the dialog's Command event to RaiseMessageCommand.
        /// </summary>
        protected void ucMsgDialog_CommandExecute(object sender, MessageEventArgs e)
        {
            RaiseMessageCommand(sender, e);
        }
        #endregion
    }
}
