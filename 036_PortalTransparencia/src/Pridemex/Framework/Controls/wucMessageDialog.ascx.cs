namespace Pridemex.Framework.Controls
{
    using System;
    using System.Web.UI.WebControls;
    using System.Collections;
    using System.Drawing;

    /// <summary>
    /// Representa um controle de dialogo com dois botões, um para confirmar e outro para cancelar
    /// </summary>
    public class wucMessageDialog : System.Web.UI.UserControl
    {
        // Variavem de Acumulo
        private string _Titulo = string.Empty;
        private string _Mensagem = string.Empty;
        private string _Icone = string.Empty;
        private bool _FormModal = true;
        private bool _Confirmacao;
        private ICollection _colMensagem;
        private EventHandler naoClicked;
        private EventHandler simClicked;

        protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl PopupControlMessageDialog;
        protected System.Web.UI.WebControls.Image imgPopup;
        protected System.Web.UI.WebControls.Label lblMsg;
        protected System.Web.UI.WebControls.DataGrid dtgMensagem;
        protected System.Web.UI.WebControls.HiddenField hdMensagem;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divOK;
        protected DevExpress.Web.ASPxEditors.ASPxButton btnOK;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divConfirmacao;
        protected DevExpress.Web.ASPxEditors.ASPxButton btnNao;
        protected DevExpress.Web.ASPxEditors.ASPxButton btnSim;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divConfirmacaoDelegate;
        protected DevExpress.Web.ASPxEditors.ASPxButton btnNaoDelegate;
        protected DevExpress.Web.ASPxEditors.ASPxButton btnSimDelegate;


        /// <summary>
        /// Setting this also rewires the delegate No button to hide the popup under the new client
        /// name, so set it before RetornoJavaScript and the delegate handlers, which read it.
        /// </summary>
        public string NomeInstancia
        {
            get
            {
                return PopupControlMessageDialog.ClientInstanceName;
            }
            set
            {
                this.btnNaoDelegate.ClientSideEvents.Click = "function(s,e) { " + value + ".Hide(); }";
                this.PopupControlMessageDialog.ClientInstanceName = value;
            }
        }


        /// <summary>
        /// Retorna o titulo da janela
        /// </summary>
        public string Titulo
        {
            get
            {
                return _Titulo;
            }
            set
            {
                _Titulo = value;
                PopupControlMessageDialog.HeaderText = value;
            }
        }


        /// <summary>
        /// Retorna o texto da mensagem de erro
        /// </summary>
        public string Mensagem
        {
            get
            {
                return _Mensagem;
            }
            set
            {
                _Mensagem = value;
                // The hidden field marks which content is active: the literal text "_Mensagem" for
                // a single message, empty otherwise, and clearing the grid keeps only one of the
                // two in view.
                hdMensagem.Value = !string.IsNullOrEmpty(_Mensagem) ? "_Mensagem" : "";
                lblMsg.Text = _Mensagem;
                dtgMensagem.DataSource = null;
                dtgMensagem.DataBind();
            }
        }


        /// <summary>
        /// Retorna a url do icone que sera exibido na mensagem
        /// </summary>
        public string Icone
        {
            get
            {
                return _Icone;
            }
            set
            {
                _Icone = value;
                // Unknown or empty icon names fall back to the info image and blue header, so the
                // header always gets a valid colour.
                string CaminhoIcone = "~/UI/Img/";
                string corHeader = "";
                switch (_Icone)
                {
                    case "OK":
                        CaminhoIcone += "success.png";
                        corHeader = "#579057";
                        break;
                    case "ALERTA":
                        CaminhoIcone += "alert.png";
                        corHeader = "#D5C300";
                        break;
                    case "INFORMACAO":
                        CaminhoIcone += "info.png";
                        corHeader = "#5192D0";
                        break;
                    case "ERRO":
                        CaminhoIcone += "error.png";
                        corHeader = "#9f4f4f";
                        break;
                    default:
                        CaminhoIcone += "info.png";
                        corHeader = "#5192D0";
                        break;
                }

                imgPopup.ImageUrl = CaminhoIcone;

                // The colour strings are HTML hex codes parsed into System.Drawing colours for the
                // popup header.
                PopupControlMessageDialog.HeaderStyle.BackColor = ColorTranslator.FromHtml(corHeader);
            }
        }


        /// <summary>
        /// Indica se a tela será modal, ou seja, todos os outros controles atrás da tela de Mensagem não poderão ser acessados
        /// sem ter a mensagem fechada
        /// </summary>
        public bool FormModal
        {
            get
            {
                return _FormModal;
            }
            set
            {
                _FormModal = value;
                PopupControlMessageDialog.Modal = _FormModal;
            }
        }


        /// <summary>
        /// Recebe uma coleção de mensagens e atribui a um grid que será exibido caso exista mais de uma informação a ser passadar para o usuário
        /// </summary>
        public ICollection ColMensagem
        {
            get
            {
                return _colMensagem;
            }
            set
            {
                _colMensagem = value;
                // Binding a collection replaces the single message mode; the hidden field is
                // switched to "colMensagem" for the page to read.
                dtgMensagem.DataSource = _colMensagem;
                dtgMensagem.DataBind();
                hdMensagem.Value = "colMensagem";
            }
        }


        /// <summary>
        /// Atribui o script que será executado caso o usuário clike em Ok
        /// </summary>
        public string RetornoJavaScript
        {
            // Write only. Confirmacao must be set before this, since the flag decides whether the
            // script goes to the Yes button or to OK and the close button.
            set
            {
                string Retorno = string.Empty;

                // With a client name the script is wrapped as a function that hides that instance
                // first; without one it falls back to the default client name
                // PopupControlMessageDialog.
                if (!string.IsNullOrEmpty(NomeInstancia))
                {
                    Retorno += "function (s, e) { ";
                    Retorno += NomeInstancia + ".Hide();";
                    Retorno += value;
                    Retorno += "}";
                }
                else
                {
                    Retorno += "javascript:PopupControlMessageDialog.Hide();";
                    Retorno += value;
                }


                if (_Confirmacao)
                {
                    btnSim.ClientSideEvents.Click = Retorno;
                }
                else
                {
                    PopupControlMessageDialog.ClientSideEvents.CloseButtonClick = Retorno;
                    btnOK.ClientSideEvents.Click = Retorno;
                }
            }
        }


        /// <summary>
        /// Atribui o script que será executado caso o usuário clike em Cancelar
        /// </summary>
        public string RetornoCancelarJavaScript
        {
            // Appends the caller's script after the hide call and attaches it as a raw onclick on
            // the No button; both branches attach it to the same button.
            set
            {
                string Retorno = string.Empty;

                if (!string.IsNullOrEmpty(NomeInstancia))
                {
                    // Uses a javascript: prefix rather than a function wrapper because it is
                    // written as an HTML attribute, not a DevExpress client event.
                    Retorno += "javascript:" + NomeInstancia + ".Hide();";
                }
                else
                {
                    Retorno += "javascript:PopupControlMessageDialog.Hide();";
                }
                Retorno += value;

                if (_Confirmacao)
                {
                    btnNao.Attributes.Add("onclick", Retorno);
                }
                else
                {
                    btnNao.Attributes.Add("onclick", Retorno);
                }
            }
        }


        /// <summary>
        /// Indica se a mensagem é de confirmação ou não, quando é de confirmação os botões Sim e Não serão habilitados 
        /// caso o contrario somente o botão OK será exibido na mensagem
        /// </summary>
        public bool Confirmacao
        {
            // Write only; toggles between the Yes/No block and the OK block and remembers the
            // choice for the script setters.
            set
            {
                divConfirmacao.Visible = value;
                _Confirmacao = value;

                divOK.Visible = !value;
            }
        }


        private void SetaPropriedades()
        {
            // Runs on every load and adds a default hide script to the No button's onclick
            // attribute when none was set yet.
            if (string.IsNullOrEmpty(btnNao.Attributes["onclick"]))
                btnNao.Attributes.Add("onclick", "javascript:" + (string.IsNullOrEmpty(NomeInstancia) ? "PopupControlMessageDialog" : NomeInstancia) + ".Hide();");
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            SetaPropriedades();
        }

        public EventHandler NaoClicked
        {
            get { return naoClicked; }
            // Setting a server handler switches to the delegate Yes/No block and hides OK; the
            // client click only hides the popup, and the postback then raises the handler.
            set
            {
                divOK.Visible = false;
                divConfirmacaoDelegate.Visible = true;
                naoClicked = value;

                // Reads NomeInstancia at assignment time, so an empty name yields a script calling
                // .Hide() on nothing.
                btnNaoDelegate.ClientSideEvents.Click = "function(s,e) { " + NomeInstancia + ".Hide(); }";
            }
        }

        public EventHandler SimClicked
        {
            get { return simClicked; }
            set
            {
                divOK.Visible = false;
                divConfirmacaoDelegate.Visible = true;
                simClicked = value;

                btnSimDelegate.ClientSideEvents.Click = "function(s,e) { " + NomeInstancia + ".Hide(); }";
            }
        }

        /// <summary>
        /// Raised on postback; does nothing when no handler was set for this request.
        /// </summary>
        protected void btnNaoDelegate_Click(object sender, EventArgs e)
        {
            if (naoClicked != null)
                naoClicked(sender, e);
        }

        protected void btnSimDelegate_Click(object sender, EventArgs e)
        {
            if (simClicked != null)
                simClicked(sender, e);
        }
    }
}
