using System;
using System.Web.UI;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Foundation.Web
{
    /// <summary>
    /// Base for layouts that relay messages to the content page. Every display call is forwarded to
    /// the current Page as IMessagePage. If the page does not implement it, the call is silently
    /// dropped and no error is raised.
    /// </summary>
    public class BaseMasterPage : MasterPage, IMessagePage, IGlobalBag, IGlobalBag<GlobalState>
    {
        /// <summary>
        /// Gets static state of the system
        /// </summary>
        /// <value>The global.</value>
        public GlobalState Global { get { return GlobalState.Current; } }

        /// <summary>
        /// Executado quando um comando do controle de mensagem é disparado.
        /// </summary>
        /// <param name="e">The <see cref="Pridemex.NewFramework.Web.Controls.MessageEventArgs"/> instance containing the event data.</param>
        public virtual void OnMessageCommand(MessageEventArgs e)
        {
        }

        /// <summary>
        /// Define o evento do controle de mensagem.
        /// </summary>
        protected void SetMessageControl()
        {
            // Only a BasePage exposes ucMessage. Under any other page type the cast yields null
            // and no handler is attached, so OnMessageCommand is never raised.
            BasePage basePage = Page as BasePage;
            // Both checks are needed. The page may not be a BasePage, and a BasePage may have no
            // message control on it.
            if (basePage.IsNotNull() && basePage.ucMessage.IsNotNull())
            {
                // Registra evento do controle de mensagem.
                basePage.ucMessage.Command += ucMsgDialog_CommandExecute;
            }
        }

        /// <summary>
        /// Método responsável por setar uma mensagem no painel de exibição superior da master 
        /// no caso de redirecionamento ou no javascript responsável por exibir retorno de ajax.
        /// </summary>
        /// <param name="resultado">Objeto de retorno que será apresentado na mensagem.</param>
        /// <param name="isExibeSucesso">[opicional] Caso seja setado como verdadeiro exibirá mensagem de sucesso também, caso contrario 
        /// só exibe se houver algum tipo de erro na messagem. O valor padrão é true.</param>
        public void ExibeMensagem(Result resultado, Boolean isExibeSucesso = true)
        {
            // When Page is not an IMessagePage, the message is discarded without notice. The same
            // rule applies to every ExibeMensagem and ExibeMensagemConfirmacao overload below.
            IMessagePage iMsg = this.Page as IMessagePage;
            if (iMsg.IsNotNull())
              iMsg.ExibeMensagem(resultado, isExibeSucesso);
        }

        /// <summary>
        /// Método responsável por setar uma mensagem no painel de exibição superior da master 
        /// no caso de redirecionamento ou no javascript responsável por exibir retorno de ajax. 
        /// Quando necessitar realizar alguma atividade após a confirmação da mensagem o método 
        /// deve ser executado de maneira assicrona no javascript na página continer.
        /// </summary>
        /// <param name="resultado">Objeto de retorno que será apresentado na mensagem.</param>
        /// <param name="eventConfirm">Evento de retorno da mensagem quando confirmado.</param>
        /// <param name="isExibeSucesso">[opicional] Caso seja setado como verdadeiro exibirá mensagem de sucesso também, caso contrario 
        /// só exibe se houver algum tipo de erro na messagem. O valor padrão é true.</param>
        public void ExibeMensagem(Result resultado, Action eventConfirm, Boolean isExibeSucesso = true)
        {
            IMessagePage iMsg = this.Page as IMessagePage;
            if (iMsg.IsNotNull())
              iMsg.ExibeMensagem(resultado, eventConfirm, isExibeSucesso);
        }

        /// <summary>
        /// Same as the Action overload, but the confirm callback receives the dialog's sender and
        /// event data. Unlike the Action overload, isExibeSucesso has no default here, so callers
        /// must pass it.
        /// </summary>
        public void ExibeMensagem(Result resultado, MessageCommandEventHandler eventConfirm, bool isExibeSucesso)
        {
            IMessagePage iMsg = this.Page as IMessagePage;
            if (iMsg.IsNotNull())
                iMsg.ExibeMensagem(resultado, eventConfirm, isExibeSucesso);
        }

        /// <summary>
        /// Método responsável por setar uma mensagem no painel de exibição superior da master 
        /// no caso de redirecionamento ou no javascript responsável por exibir retorno de ajax.
        /// </summary>
        /// <param name="tipo">Tipo de mensagem a ser exibido.</param>
        /// <param name="mensagem">Mensagem a ser exibida.</param>
        public void ExibeMensagem(EnumTipoResultado tipo, String mensagem)
        {
            IMessagePage iMsg = this.Page as IMessagePage;
            if (iMsg.IsNotNull())
             iMsg.ExibeMensagem(tipo, mensagem);
        }

        /// <summary>
        /// Método responsável por setar uma mensagem no painel de exibição superior da master 
        /// no caso de redirecionamento ou no javascript responsável por exibir retorno de ajax. 
        /// Quando necessitar realizar alguma atividade após a confirmação da mensagem o método 
        /// deve ser executado de maneira assicrona no javascript na página continer.
        /// </summary>
        /// <param name="tipo">Tipo de mensagem a ser exibido.</param>
        /// <param name="mensagem">Mensagem a ser exibida.</param>
        /// <param name="eventConfirm">Evento de retorno da mensagem quando confirmado.</param>
        public void ExibeMensagem(EnumTipoResultado tipo, String mensagem, Action eventConfirm)
        {
            IMessagePage iMsg = this.Page as IMessagePage;
            if (iMsg.IsNotNull())
              iMsg.ExibeMensagem(tipo, mensagem, eventConfirm);
        }

        /// <summary>
        /// Variant taking a MessageCommandEventHandler, for callers that need the dialog's event
        /// data when the user confirms.
        /// </summary>
        public void ExibeMensagem(EnumTipoResultado tipo, String mensagem, MessageCommandEventHandler eventConfirm)
        {
            IMessagePage iMsg = this.Page as IMessagePage;
            if (iMsg.IsNotNull())
                iMsg.ExibeMensagem(tipo, mensagem, eventConfirm);
        }

        /// <summary>
        /// Método resposável por exibir uma mensagem de confirmação. 
        /// Quando necessitar realizar alguma atividade após a confirmação da mensagem o método 
        /// deve ser executado de maneira assicrona no javascript na página continer.
        /// </summary>
        /// <param name="mensagem">Mensagem a ser exibida.</param>
        /// <param name="eventConfirm">Evento de retorno da mensagem quando confirmado.</param>
        public void ExibeMensagemConfirmacao(String mensagem, Action eventConfirm)
        {
            IMessagePage iMsg = this.Page as IMessagePage;
            if (iMsg.IsNotNull())
              iMsg.ExibeMensagemConfirmacao(mensagem, eventConfirm);
        }

        /// <summary>
        /// Variant taking a MessageCommandEventHandler, for callers that need the dialog's event
        /// data when the user confirms.
        /// </summary>
        public void ExibeMensagemConfirmacao(String mensagem, MessageCommandEventHandler eventConfirm)
        {
            IMessagePage iMsg = this.Page as IMessagePage;
            if (iMsg.IsNotNull())
                iMsg.ExibeMensagemConfirmacao(mensagem, eventConfirm);
        }

        /// <summary>
        /// Método resposável por exibir uma mensagem de confirmação. 
        /// Quando necessitar realizar alguma atividade após a confirmação da mensagem o método 
        /// deve ser executado de maneira assicrona no javascript na página continer.
        /// </summary>
        /// <param name="mensagem">Mensagem a ser exibida.</param>
        /// <param name="eventConfirm">Evento de retorno da mensagem quando confirmado.</param>
        /// <param name="eventCancel">Evento para o retorno da mensagem quando cancelado.</param>
        public void ExibeMensagemConfirmacao(String mensagem, Action eventConfirm, Action eventCancel)
        {
            IMessagePage iMsg = this.Page as IMessagePage;
            if (iMsg.IsNotNull())
              iMsg.ExibeMensagemConfirmacao(mensagem, eventConfirm, eventCancel);
        }

        /// <summary>
        /// Variant taking MessageCommandEventHandler for both answers. Confirm and cancel each get
        /// the dialog's event data.
        /// </summary>
        public void ExibeMensagemConfirmacao(String mensagem, MessageCommandEventHandler eventConfirm, MessageCommandEventHandler eventCancel)
        {
            IMessagePage iMsg = this.Page as IMessagePage;
            if (iMsg.IsNotNull())
                iMsg.ExibeMensagemConfirmacao(mensagem, eventConfirm, eventCancel);
        }

        /// <summary>
        /// Wires the message dialog before base.OnLoad runs, so the subscription is already in
        /// place when the master's Load handlers run. It runs on every request, postbacks included,
        /// because event subscriptions do not survive between requests.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            this.SetMessageControl();

            base.OnLoad(e);
        }

        #region Eventos Controles de Ação

        /// <summary>
        /// Bridges the dialog's Command event to the virtual OnMessageCommand, so derived layouts
        /// override a method instead of subscribing themselves.
        /// </summary>
        protected void ucMsgDialog_CommandExecute(object sender, MessageEventArgs e)
        {
            // Routes every dialog command, whether confirm or cancel, to the overridable hook. The
            // base implementation does nothing.
            this.OnMessageCommand(e);
        }
        #endregion
    }
}
