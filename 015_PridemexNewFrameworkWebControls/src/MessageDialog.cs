/*
 * Builds an ASP.NET server control that shows a message inside a popup, with an icon and a
 * coloured header. The popup holds either a single OK button or a Confirm/Cancel pair. Child
 * controls are built lazily in CreateChildControls, so every property that touches the label or
 * popup calls EnsureChildControls first; the other settings live in ViewState. Show binds the
 * control, which sets the colour, icon, button visibility and focus from MessageType, and then
 * opens the popup. Each server-side button click closes the popup, raises Command, and then raises
 * Confirm or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxPopupControl;

namespace Pridemex.NewFramework.Web.Controls
{
	[ToolboxData("<{0}:MessageDialog runat=server></{0}:MessageDialog>")]
	public class MessageDialog : WebControl, INamingContainer
	{
		/// <summary>
		/// Places the popup, built beforehand, inside the UpdatePanel's content container, so the
		/// popup sits inside the partial-update region.
		/// </summary>
		private class MessageTemplate : ITemplate
		{
			/// <summary>
			/// This is the same popup instance the outer control holds; the template adds this
			/// object rather than creating a new one.
			/// </summary>
			private Popup _popup;

			public MessageTemplate(Popup popup)
			{
				_popup = popup;
			}

			public void InstantiateIn(Control container)
			{
				container.Controls.Add(_popup);
			}
		}

		private Button btnCancel;
		private Button btnConfirm;
		private Button btnOK;
		private System.Web.UI.WebControls.Image imgMessage;
		private Label lblMessage;
		private Popup ppuMessage;

		[Bindable(true),
		 DefaultValue("Behavior"),
		 Localizable(true)]
		public string CancelEvent
		{
			get
			{
				// An unset or empty value falls back to "Cancel", so the command name this getter
				// hands to RaiseCommand is never empty.
				var mode = ConvertHelper.ToString(ViewState["CancelEvent"]);
				return mode.IsNotEmpty() ? mode : "Cancel";
			}
			set { ViewState["CancelEvent"] = value; }
		}

		[Bindable(true),
		 Category("Design"),
		 DefaultValue(""),
		 Localizable(true)]
		public string Caption
		{
			get
			{
				// The caption is stored on the popup rather than in ViewState, so the child
				// controls must exist before it is read or written.
				EnsureChildControls();
				return ppuMessage.HeaderText;
			}
			set
			{
				EnsureChildControls();
				ppuMessage.HeaderText = value;
			}
		}

		[Bindable(true),
		 Category("Behavior"),
		 DefaultValue(""),
		 Localizable(true)]
		public string ConfirmEvent
		{
			get
			{
				var mode = ConvertHelper.ToString(ViewState["ConfirmEvent"]);
				return mode.IsNotEmpty() ? mode : "OK";
			}
			set { ViewState["ConfirmEvent"] = value; }
		}

		[Bindable(true),
		 Category("Behavior"),
		 DefaultValue(""),
		 Localizable(true)]
		public string Message
		{
			get
			{
				EnsureChildControls();
				return lblMessage.Text;
			}
			set
			{
				EnsureChildControls();
				lblMessage.Text = value;
			}
		}

		[Bindable(true),
		 Category("Behavior"),
		 Localizable(true)]
		public EnumMessageType MessageType
		{
			// The value is read through EnumHelper, so what an unset entry maps to depends on that
			// helper.
			get { return EnumHelper.GetEnumByValue<EnumMessageType>(ViewState["MessageType"]); }
			set { ViewState["MessageType"] = value; }
		}

		[Bindable(true),
		DefaultValue(true),
		Localizable(true)]
		public bool ClientEnabled
		{
			// Defaults to true when nothing is stored. The setter also pushes the value to all
			// three buttons, but the getter reads only ViewState.
			get { return ConvertHelper.ConvertTo(ViewState["ClientEnabled"], true); }
			set
			{
				EnsureChildControls();
				ViewState["ClientEnabled"] = value;
				btnCancel.ClientEnabled = value;
				btnConfirm.ClientEnabled = value;
				btnOK.ClientEnabled = value;
			}
		}

		protected override void CreateChildControls()
		{
			// Clearing first keeps a repeated call from adding a second set of children.
			Controls.Clear();
			var div = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-MessageDialog-Wrapper");



			// The static client ID lets the buttons' client scripts below refer to the popup by
			// the name ppuMessage.
			ppuMessage = ControlHelper.Create<Popup>("ppuMessage");
			ppuMessage.ClientIDMode = ClientIDMode.Static;
			ppuMessage.ShowCloseButton = false;
			// Clicking outside the popup closes it, since it has no close button.
			ppuMessage.CloseAction = DevExpress.Web.ASPxClasses.CloseAction.OuterMouseClick;
			ppuMessage.CssClass = "Pridemex-MessageDialog-Popup";

			var container = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-MessageDialog-Container");

			var image = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-MessageDialog-Image");
			imgMessage = ControlHelper.Create<System.Web.UI.WebControls.Image>("imgMessage");
			image.Controls.Add(imgMessage);

			var message = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-MessageDialog-Message");
			lblMessage = ControlHelper.Create<Label>("lblMessage");
			message.Controls.Add(lblMessage);

			container.Controls.Add(image);
			container.Controls.Add(message);

			ppuMessage.Controls.Add(container);
			ppuMessage.Controls.Add(HtmlHelper.Literal(HtmlTextWriterTag.Br));
			ppuMessage.Controls.Add(HtmlHelper.Literal(HtmlTextWriterTag.Br));
			ppuMessage.Controls.Add(HtmlHelper.Literal(HtmlTextWriterTag.Br));

			btnOK = ControlHelper.Create<Button>("btnMsgOK");
			btnOK.ImageUrl = ResourceHelper.GetImageResourceUrl(this, "bt-OK.png");
			btnOK.CssClass = "Pridemex-MessageDialog-OK";
			btnOK.Click += btnOK_Click;
			// The script hides the popup in the browser at once; the server Click handler then
			// runs on the postback.
			btnOK.ClientSideEvents.Click = "function () { ppuMessage.Hide();}";
			ppuMessage.Controls.Add(btnOK);

			// Cancel is added before Confirm, so it renders first in this shared div.
			var panel = HtmlHelper.Generic(HtmlTextWriterTag.Div);

			btnConfirm = ControlHelper.Create<Button>("btnMsgConfirm");
			btnConfirm.CssClass = "Pridemex-MessageDialog-Confirm";
			btnConfirm.ImageUrl = ResourceHelper.GetImageResourceUrl(this, "bt-yes.png");
			btnConfirm.ClientSideEvents.Click = "function () { ppuMessage.Hide(); }";
			btnConfirm.Click += btnConfirm_Click;

			btnCancel = ControlHelper.Create<Button>("btnMsgCancel");
			btnCancel.CssClass = "Pridemex-MessageDialog-OK";
			btnCancel.ImageUrl = ResourceHelper.GetImageResourceUrl(this, "bt-no.png");
			btnCancel.ClientSideEvents.Click = "function () { ppuMessage.Hide();}";
			btnCancel.Click += btnCancel_Click;

			panel.Controls.Add(btnCancel);
			panel.Controls.Add(btnConfirm);

			ppuMessage.Controls.Add(panel);

			var updateMsg = new UpdatePanel();
			// Conditional mode refreshes the panel only for its own triggers rather than on every
			// asynchronous postback.
			updateMsg.UpdateMode = UpdatePanelUpdateMode.Conditional;
			updateMsg.ContentTemplate = new MessageTemplate(ppuMessage);
			div.Controls.Add(updateMsg);

			Controls.Add(div);

			base.CreateChildControls();
		}

		public override void DataBind()
		{
			EnsureChildControls();
			// The header colour and icon are chosen from the current MessageType before the base
			// binding runs.
			ppuMessage.HeaderStyle.BackColor = GetColorImage();
			imgMessage.ImageUrl = GetIconImage();

			SetVisibility();
			// Focus runs after SetVisibility, so it lands on a button that is being shown.
			Focus();
			base.DataBind();
		}

		public override void Focus()
		{
			EnsureChildControls();
			// The Confirm type focuses Cancel and every other type focuses OK, matching the
			// buttons that SetVisibility leaves visible.
			if(MessageType == EnumMessageType.Confirm)
			{
				btnCancel.Focus();
			}
			else
			{
				btnOK.Focus();
			}
		}

		public event MessageCommandEventHandler Command;
		public event EventHandler Confirm;
		public event EventHandler Cancel;

		public void Show()
		{
			EnsureChildControls();
			// Binding here makes the popup reflect MessageType at the moment it is shown. For
			// example, after setting MessageType to Confirm, Show hides OK and shows the Yes/No
			// pair.
			DataBind();
			ppuMessage.Show();
		}

		private void RaiseCancel()
		{
			// Command is raised first with isConfirmed false, then the specific Cancel event, so
			// one click reaches both kinds of subscriber.
			RaiseCommand(CancelEvent, false);

			if(Cancel.IsNotNull())
			{
				Cancel(this, EventArgs.Empty);
			}
		}

		private void RaiseConfirm()
		{
			RaiseCommand(ConfirmEvent, true);

			if(Confirm.IsNotNull())
			{
				Confirm(this, EventArgs.Empty);
			}
		}

		private void RaiseCommand(string commandName, bool isConfirmed)
		{
			// Nothing is raised when there is no subscriber or when the command name is empty.
			if(Command.IsNotNull() && commandName.IsNotEmpty())
			{
				var e = new MessageEventArgs(MessageType, commandName, isConfirmed);
				Command(this, e);
			}
		}

		private Color GetColorImage()
		{
			string color;
			// Warning and Confirm share a header colour, and any unmatched value falls back to the
			// Info colour.
			switch(MessageType)
			{
				case EnumMessageType.Sucess:
					color = "#579057";
					break;
				case EnumMessageType.Warning:
					color = "#D5C300";
					break;
				case EnumMessageType.Info:
					color = "#5192D0";
					break;
				case EnumMessageType.Error:
					color = "#9f4f4f";
					break;
				case EnumMessageType.Confirm:
					color = "#D5C300";
					break;
				default:
					color = "#5192D0";
					break;
			}
			return ColorTranslator.FromHtml(color);
		}

		private string GetIconImage()
		{
			string image;
			// Warning and Confirm share alert.png, and an unmatched value uses info.png. The name
			// is resolved as an embedded resource URL for this control.
			switch(MessageType)
			{
				case EnumMessageType.Sucess:
					image = "success.png";
					break;
				case EnumMessageType.Warning:
					image = "alert.png";
					break;
				case EnumMessageType.Info:
					image = "info.png";
					break;
				case EnumMessageType.Error:
					image = "error.png";
					break;
				case EnumMessageType.Confirm:
					image = "alert.png";
					break;
				default:
					image = "info.png";
					break;
			}
			return ResourceHelper.GetImageResourceUrl(this, image);
		}

		private void SetVisibility()
		{
			// Exactly one of the two layouts is visible: the Yes/No pair for Confirm, or the
			// single OK button otherwise.
			if(MessageType == EnumMessageType.Confirm)
			{
				btnOK.Visible = false;
				btnConfirm.Visible = true;
				btnCancel.Visible = true;
			}
			else
			{
				btnOK.Visible = true;
				btnConfirm.Visible = false;
				btnCancel.Visible = false;
			}
		}

		protected void btnCancel_Click(object sender, EventArgs e)
		{
			// The popup is closed on the server as well as hidden on the client, and then the
			// cancel events are raised.
			ppuMessage.Close();
			RaiseCancel();
		}

		protected void btnConfirm_Click(object sender, EventArgs e)
		{
			ppuMessage.Close();
			RaiseConfirm();
		}

		protected void btnOK_Click(object sender, EventArgs e)
		{
			// OK counts as a confirmation, raising ConfirmEvent with isConfirmed true and the
			// Confirm event, just as the Yes button does.
			ppuMessage.Close();
			RaiseConfirm();
		}
	}
}
