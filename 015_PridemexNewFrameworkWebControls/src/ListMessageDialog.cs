/*
 * Shows a popup dialog that holds a multi-column list box and an OK button. The popup sits inside
 * a conditional UpdatePanel, which gets it through a small template. Show creates the child
 * controls if needed and then calls DataBind. DataBind moves focus to OK and reapplies the list's
 * data source and column settings before the list is bound. The popup is then shown. The list's
 * source lives only in a field and does not survive postbacks, so it must be set again before each
 * Show. Caption and the enabled state go straight to the child controls, while the column settings
 * are kept in ViewState.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxPopupControl;

namespace Pridemex.NewFramework.Web.Controls
{
	[ToolboxData("<{0}:ListMessageDialog runat=server></{0}:ListMessageDialog>")]
	public class ListMessageDialog
		: WebControl, INamingContainer
	{
		/// <summary>
		/// Hands the already-built popup to the UpdatePanel's content container, so the instance
		/// kept in ppuListMessage is the one that gets rendered.
		/// </summary>
		class ListMessageTemplate : ITemplate
		{
			Popup ppuListMessage;

			public ListMessageTemplate(Popup ppuListMessage)
			{
				this.ppuListMessage = ppuListMessage;
			}

			public void InstantiateIn(Control container)
			{
				container.Controls.Add(ppuListMessage);
			}
		}

		#region Controles

		private Popup ppuListMessage;
		private ListBox lstMessage;
		private Button btnOK;

		#endregion Controles

		#region Implementation

		/// <summary>
		/// Held in a plain field rather than ViewState, so on a postback it is null until code sets
		/// it again.
		/// </summary>
		object _source = null;

		[Bindable(true),
		 Category("Design"),
		 DefaultValue(""),
		 Localizable(true)]
		public string Caption
		{
			get
			{
				EnsureChildControls();
				return ppuListMessage.HeaderText;
			}
			set
			{
				EnsureChildControls();
				ppuListMessage.HeaderText = value;
			}
		}

		[Bindable(true),
		 Category("Behavior"),
		 DefaultValue(false),
		 Localizable(true)]
		public bool AutoGenerateColumns
		{
			get { return ConvertHelper.ToBoolean(ViewState["AutoGenerateColumns"]); }
			set { ViewState["AutoGenerateColumns"] = value; }
		}

		[Bindable(true),
		 Category("Behavior"),
		 DefaultValue(""),
		 Localizable(true)]
		public string ColumnCaption
		{
			// The ViewState key here is "FieldCaption", and the sibling properties use "FieldName"
			// and "FieldWidth"; any code reading these keys directly must use those names.
			get { return ConvertHelper.ToString(ViewState["FieldCaption"]); }
			set { ViewState["FieldCaption"] = value; }
		}

		[Bindable(true),
		 Category("Behavior"),
		 DefaultValue(""),
		 Localizable(true)]
		public string ColumnFieldName
		{
			get { return ConvertHelper.ToString(ViewState["FieldName"]); }
			set { ViewState["FieldName"] = value; }
		}

		[Bindable(true),
		 Category("Behavior"),
		 DefaultValue(""),
		 Localizable(true)]
		public string ColumnWidth
		{
			get { return ConvertHelper.ToString(ViewState["FieldWidth"]); }
			set { ViewState["FieldWidth"] = value; }
		}

		[Bindable(true),
		 Category("Data"),
		 DefaultValue(null),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Source
		{
			get { return _source; }
			set
			{
				// Accepts null, an IListSource or any IEnumerable; anything else throws
				// ArgumentException and keeps the previous source.
				if(value.IsNull() || value is IListSource || value is IEnumerable)
				{
					_source = value;
				}
				else
				{
					throw new ArgumentException("Invalid Source.");
				}
			}
		}

		[Bindable(true),
		DefaultValue(true),
		Localizable(true)]
		public bool ClientEnabled
		{
			// When the key is unset, the getter returns true. The setter writes the value into
			// both child buttons as well as ViewState.
			get { return ConvertHelper.ConvertTo(ViewState["ClientEnabled"], true); }
			set
			{
				EnsureChildControls();
				ViewState["ClientEnabled"] = value;
				lstMessage.ClientEnabled = value;
				btnOK.ClientEnabled = value;
			}
		}

		protected override void CreateChildControls()
		{
			// Clearing first keeps a second call from adding a second wrapper and popup.
			Controls.Clear();
			var div = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-ListMessageDialog-Wrapper");



			// A static client ID fixes the popup's client-side name to ppuListMessage, which the
			// OK button's script calls by that name.
			ppuListMessage = ControlHelper.Create<Popup>("ppuListMessage");
			ppuListMessage.ClientIDMode = ClientIDMode.Static;
			ppuListMessage.CssClass = "Pridemex-MessageDialog-Popup";
			ppuListMessage.Width = Unit.Pixel(700);
			// With no close action, the OK button's client script is what hides the popup.
			ppuListMessage.CloseAction = CloseAction.None;

			lstMessage = ControlHelper.Create<ListBox>("lstMessage");
			lstMessage.CssClass = "Pridemex-ListMessageDialog-ListBox";
			lstMessage.Width = Unit.Percentage(100);
			lstMessage.Height = Unit.Pixel(250);
			lstMessage.LoadingPanelStyle.Wrap = DevExpress.Utils.DefaultBoolean.Default;
			lstMessage.ItemStyle.Wrap = DevExpress.Utils.DefaultBoolean.True;
			ppuListMessage.Controls.Add(lstMessage);
			SetConfig();

			btnOK = ControlHelper.Create<Button>("btnLstMsgOK");
			btnOK.CssClass = "Pridemex-ListMessageDialog-OK";
			btnOK.ImageUrl = ResourceHelper.GetImageResourceUrl(this, "bt-OK.png");
			// Hides the popup on the client only; no server Click handler is attached.
			btnOK.ClientSideEvents.Click = "function () { ppuListMessage.Hide();}";
			ppuListMessage.Controls.Add(btnOK);

			UpdatePanel updateMsg = new UpdatePanel();
			updateMsg.ContentTemplate = new ListMessageTemplate(ppuListMessage);
			updateMsg.UpdateMode = UpdatePanelUpdateMode.Conditional;
			div.Controls.Add(updateMsg);

			Controls.Add(div);

			base.CreateChildControls();
		}

		public override void DataBind()
		{
			// SetConfig runs after Focus and before base.DataBind, so the list is bound with the
			// Source and column settings current at this moment.
			Focus();
			SetConfig();
			base.DataBind();
		}

		protected override void OnPreRender(EventArgs e)
		{
			// The minimum height is set on every request during PreRender.
			ppuListMessage.MinHeight = Unit.Pixel(250);
			base.OnPreRender(e);
		}

		public override void Focus()
		{
			EnsureChildControls();
			btnOK.Focus();
		}

		public void Show()
		{
			EnsureChildControls();
			// DataBind must run before Show so the list holds fresh data when the popup opens.
			DataBind();
			ppuListMessage.Show();
		}

		void SetConfig()
		{
			// Clearing first keeps repeated calls from stacking columns; for example, two calls in
			// one request still leave one column.
			lstMessage.Columns.Clear();
			lstMessage.DataSource = Source;

			// With AutoGenerateColumns false, one column is built from ColumnFieldName,
			// ColumnCaption and ColumnWidth; with it true, no column is added here.
			if(!AutoGenerateColumns)
			{
				lstMessage.AddColumns(ColumnFieldName, ColumnCaption, ColumnWidth);
			}
		}

		#endregion Implementation
	}
}
