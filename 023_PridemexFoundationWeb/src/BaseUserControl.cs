/*
 * A base user control that forwards every message request to its hosting page. Each ExibeMensagem
 * and ExibeMensagemConfirmacao overload casts Page to IMessagePage and makes the call only when
 * the cast result is non-null. On load it subscribes to the Command event of the page's ucMessage
 * dialog, which routes dialog commands into the overridable OnMessageCommand. Global returns
 * GlobalState.Current.
 */
using System;
using System.Web.UI;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Foundation.Web
{
    public class BaseUserControl : UserControl, IMessagePage, IGlobalBag
    {
        /// <summary>
        /// Get global state
        /// </summary>
        public GlobalState Global { get { return GlobalState.Current; } }
      
        /// <summary>
        /// Executa quando ocorrer um commando de Mensagem
        /// </summary>
        /// <param name="e">Argumentos do Evento</param>
        public virtual void OnMessageCommand(MessageEventArgs e)
        { 
        }

        /// <summary>
        /// Define o ucMessage da página
        /// </summary>
        protected void SetMessageControl()
        {
            // The page and its ucMessage must both be non-null before the handler is attached.
            // Otherwise no handler is added and dialog commands never reach OnMessageCommand on
            // this control.
            var page = this.Page.CastAs<BasePage>();
            if (page.IsNotNull() && page.ucMessage.IsNotNull())
            {
                // The handler is added with +=, so each call adds one more subscription. Running
                // this twice against the same dialog would invoke OnMessageCommand twice for one
                // command.
                page.ucMessage.Command += new MessageCommandEventHandler(ucMsgDialog_CommandExecute);
            }
        }

        /// <summary>
        /// Only this overload and the next give isExibeSucesso a default of true; the interface
        /// itself declares no defaults.
        /// </summary>
        public void ExibeMensagem(Result resultado, bool isExibeSucesso = true)
        {
            var page = this.Page.CastAs<IMessagePage>();
            if (page.IsNotNull()) page.ExibeMensagem(resultado, isExibeSucesso);
        }

        public void ExibeMensagem(Result resultado, Action eventConfirm, bool isExibeSucesso = true)
        {
            var page = this.Page.CastAs<IMessagePage>();
            if (page.IsNotNull()) page.ExibeMensagem(resultado, eventConfirm, isExibeSucesso);
        }

        /// <summary>
        /// Here isExibeSucesso has no default, so callers passing a MessageCommandEventHandler must
        /// supply it explicitly.
        /// </summary>
        public void ExibeMensagem(Result resultado, MessageCommandEventHandler eventConfirm, bool isExibeSucesso)
        {
            var page = this.Page.CastAs<IMessagePage>();
            if (page.IsNotNull()) page.ExibeMensagem(resultado, eventConfirm, isExibeSucesso);
        }

        public void ExibeMensagem(EnumTipoResultado tipo, string mensagem)
        {
            var page = this.Page.CastAs<IMessagePage>();
            if (page.IsNotNull()) page.ExibeMensagem(tipo, mensagem);
        }

        public void ExibeMensagem(EnumTipoResultado tipo, string mensagem, Action eventConfirm)
        {
            var page = this.Page.CastAs<IMessagePage>();
            if (page.IsNotNull()) page.ExibeMensagem(tipo, mensagem, eventConfirm);
        }

        public void ExibeMensagem(EnumTipoResultado tipo, string mensagem, MessageCommandEventHandler eventConfirm)
        {
            var page = this.Page.CastAs<IMessagePage>();
            if (page.IsNotNull()) page.ExibeMensagem(tipo, mensagem, eventConfirm);
        }

        public void ExibeMensagemConfirmacao(string mensagem, Action eventConfirm)
        {
            var page = this.Page.CastAs<IMessagePage>();
            if (page.IsNotNull()) page.ExibeMensagemConfirmacao(mensagem, eventConfirm);
        }

        public void ExibeMensagemConfirmacao(string mensagem, MessageCommandEventHandler eventConfirm)
        {
            var page = this.Page.CastAs<IMessagePage>();
            if (page.IsNotNull()) page.ExibeMensagemConfirmacao(mensagem, eventConfirm);
        }

        public void ExibeMensagemConfirmacao(string mensagem, Action eventConfirm, Action eventCancel)
        {
            var page = this.Page.CastAs<IMessagePage>();
            if (page.IsNotNull()) page.ExibeMensagemConfirmacao(mensagem, eventConfirm, eventCancel);
        }

        public void ExibeMensagemConfirmacao(string mensagem, MessageCommandEventHandler eventConfirm, MessageCommandEventHandler eventCancel)
        {
            var page = this.Page.CastAs<IMessagePage>();
            if (page.IsNotNull()) page.ExibeMensagemConfirmacao(mensagem, eventConfirm, eventCancel);
        }

        /// <summary>
        /// Subscribing before base.OnLoad means the dialog handler is already attached when this
        /// control's Load event handlers run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            //seta o control do ucMessge da página
            this.SetMessageControl();

            base.OnLoad(e);
        }

        /// <summary>
        /// Matches the MessageCommandEventHandler signature so it can be attached to the dialog. It
        /// passes the event arguments unchanged to the virtual OnMessageCommand.
        /// </summary>
        protected void ucMsgDialog_CommandExecute(object sender, MessageEventArgs e)
        {
            //executa evento do command
            this.OnMessageCommand(e);
        }
    }
}
