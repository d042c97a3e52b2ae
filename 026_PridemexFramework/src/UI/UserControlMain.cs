/*
 * Lets child user controls ask the host page for message and confirmation dialogs without holding
 * a reference to it. Each public method raises one event and passes its arguments on unchanged,
 * and the page that subscribed to that event displays the dialog. The control keeps no dialog
 * state of its own.
 */
using System.Collections;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxEditors;
using System.Web.UI.HtmlControls;
using Pridemex.Framework.UI;
using Pridemex.Framework;
using System.Collections.Generic;

namespace Pridemex.Framework.UI
{
    public class UserControlMain : clsUserControlMain
    {
        /// <summary>
        /// Plain message: title, text, an icon type from PageMain.TiposMensagens and a collection
        /// of extra messages.
        /// </summary>
        public delegate void MsgDialogUc(string Titulo, string Mensagem, PageMain.TiposMensagens Icone, ICollection ColMensagem);
        public event MsgDialogUc MsgDialogUserControl;
        
        /// <summary>
        /// Confirmation that carries the UppName and UppLoadingPanel strings plus the name of the
        /// event to fire when the user confirms.
        /// </summary>
        public delegate void MsgDialogConfirmacaoUc(string Titulo, string Mensagem, string UppName, string UppLoadingPanel, string EventName);
        public event MsgDialogConfirmacaoUc MsgDialogConfirmacaoUserControl;

        /// <summary>
        /// Same as the confirmation above, but with separate event names for OK and for cancel.
        /// </summary>
        public delegate void MsgDialogConfirmacaoContinuaUc(string Titulo, string Mensagem, string UppName, string UppLoadingPanel, string EventNameOk, string EventNameCancel);
        public event MsgDialogConfirmacaoContinuaUc MsgDialogConfirmacaoUserControlContinua;

        public delegate void MsgDialogUcc(string Titulo, string Mensagem, PageMain.TiposMensagens Icone, ICollection ColMensagem, string javascript);
        public event MsgDialogUcc MsgDialogUccc;
        

        /// <summary>
        /// The events are raised with no null check, so the host must subscribe before any of these
        /// methods runs, or the call throws NullReferenceException.
        /// </summary>
        public void MsgDialogConfirmacao(string Titulo, string Mensagem, string UppName, string UppLoadingPanel, string EventName)
        {
            MsgDialogConfirmacaoUserControl(Titulo, Mensagem, UppName, UppLoadingPanel, EventName);
        }

        public void MsgDialog(string Titulo, string Mensagem, PageMain.TiposMensagens Icone, ICollection ColMensagem)
        {
            MsgDialogUserControl(Titulo, Mensagem, Icone, ColMensagem);
        }

        /// <summary>
        /// This overload adds a JavaScript string and raises MsgDialogUccc instead of
        /// MsgDialogUserControl.
        /// </summary>
        public void MsgDialog(string Titulo, string Mensagem, PageMain.TiposMensagens Icone, ICollection ColMensagem, string javascript)
        {
            MsgDialogUccc(Titulo, Mensagem, Icone, ColMensagem, javascript);
        }

        /// <summary>
        /// This two-button overload raises MsgDialogConfirmacaoUserControlContinua.
        /// </summary>
        public void MsgDialogConfirmacao(string Titulo, string Mensagem, string UppName, string UppLoadingPanel, string EventNameOK, string EventNameCancel)
        {
            MsgDialogConfirmacaoUserControlContinua(Titulo, Mensagem, UppName, UppLoadingPanel, EventNameOK, EventNameCancel);
        }
        

     
    }
}
