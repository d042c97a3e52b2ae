/*
 * Opens a popup grid from a button and reports the grid's checked keys through DataSelected when
 * the confirm button is clicked. The grid's data comes from its own Source or, when that is null,
 * from the DataSearch event, which this control re-raises to its owner. A ViewState flag, Actived,
 * follows the popup's visibility and is cleared on the first, non-postback load. While Actived is
 * false, searches requested by the grid are not forwarded. The button and popup sit inside an
 * UpdatePanel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxPopupControl;

namespace Pridemex.NewFramework.Web.Controls
{
	[ToolboxData("<{0}:SearchSelection runat=server></{0}:SearchSelection>")]
	public class SearchSelection : WebControl, INamingContainer
	{
		private Popup ppuSelection;
		private GridSelection slnGridSelection;
		private Button btnConfirm;
		private Button btnSelection;

		public event SearchEventHandler DataSearch;
		public event MultiSelectedEventHandler DataSelected;

		#region Propriedades
		/// <summary>
		/// Column settings are passed straight through to the grid, which holds them.
		/// </summary>
		[Bindable(true), Localizable(true), Category("Appearance"), DefaultValue("")]
		public string ColumnCaption
		{
			get { this.EnsureChildControls(); return this.slnGridSelection.ColumnCaption; }
			set { this.EnsureChildControls(); this.slnGridSelection.ColumnCaption = value; }
		}

		[Localizable(true), Category("Appearance"), DefaultValue("")]
		public string ColumnFieldName
		{
			get { this.EnsureChildControls(); return this.slnGridSelection.ColumnFieldName; }
			set { this.EnsureChildControls(); this.slnGridSelection.ColumnFieldName = value; }
		}

		[Bindable(true), Localizable(true), Category("Appearance"), DefaultValue("")]
		public string ColumnWidth
		{
			get { this.EnsureChildControls(); return this.slnGridSelection.ColumnWidth; }
			set { this.EnsureChildControls(); this.slnGridSelection.ColumnWidth = value; }
		}

		[Bindable(true), Localizable(true), Category("Appearance"), DefaultValue("")]
		public string ColumnFormat
		{
			get { this.EnsureChildControls(); return this.slnGridSelection.ColumnFormat; }
			set { this.EnsureChildControls(); this.slnGridSelection.ColumnFormat = value; }
		}

		[Bindable(true), Localizable(true), Category("Appearance"), DefaultValue("")]
		public string ColumnMaxLength
		{
			get { this.EnsureChildControls(); return this.slnGridSelection.ColumnMaxLength; }
			set { this.EnsureChildControls(); this.slnGridSelection.ColumnMaxLength = value; }
		}

		[Bindable(true), Localizable(true), Category("Behavior"), DefaultValue("")]
		public string KeyFieldName
		{
			get { EnsureChildControls(); return slnGridSelection.KeyFieldName; }
			set { EnsureChildControls(); slnGridSelection.KeyFieldName = value; }
		}

		[Bindable(true), Localizable(true), Category("Data"), DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Source
		{
			get { return GetDataSource(); }
		}

		/// <summary>
		/// Read only in CreateChildControls, so it affects the button only when set before the
		/// children are built. When empty, the button falls back to the embedded bt-select.png.
		/// </summary>
		[Bindable(true), Localizable(true), Category("Appearence"), DefaultValue("")]
		public string ButtonImageUrl
		{
			get { return ConvertHelper.ToString(ViewState["ButtonImageUrl"]); }
			set { ViewState["ButtonImageUrl"] = value; }
		}

		[Bindable(true), Localizable(true), Category("Appearence"), DefaultValue("")]
		public string ButtonSkinID
		{
			get { return ConvertHelper.ToString(ViewState["ButtonSkinID"]); }
			set { ViewState["ButtonSkinID"] = value; }
		}

		[Bindable(true), Localizable(true), Category("Behavior"), DefaultValue("")]
		public string PopupCaption
		{
			get { this.EnsureChildControls(); return this.ppuSelection.HeaderText; }
			set { this.EnsureChildControls(); this.ppuSelection.HeaderText = value; }
		}

		/// <summary>
		/// When false, opening the popup clears the grid's checks after binding.
		/// </summary>
		[Bindable(true), Localizable(true), Category("Data"), DefaultValue("")]
		public bool PersistSelection
		{
			get { return ConvertHelper.ToBoolean(this.ViewState["PersistSelection"]); }
			set { this.ViewState["PersistSelection"] = value; }
		}

		[Bindable(true), Localizable(true), DefaultValue(true)]
		public bool ClientEnabled
		{
			get { return ConvertHelper.ConvertTo<bool>(ViewState["ClientEnabled"], true); }
			set
			{
				EnsureChildControls();
				ViewState["ClientEnabled"] = value;
				this.slnGridSelection.ClientEnabled = value;
				this.btnConfirm.ClientEnabled = value;
				this.btnSelection.ClientEnabled = value;
			}
		}

		/// <summary>
		/// Defaults to true when ViewState holds nothing. OnLoad sets it false on the first
		/// request, and ShowPopUp sets it to match the popup's visibility.
		/// </summary>
		protected bool Actived
		{
			get { return ConvertHelper.ConvertTo<bool>(this.ViewState["Active"], true); }
			set { this.ViewState["Active"] = value; }
		}

		public string ValidationGroup
		{
			get { this.EnsureChildControls(); return this.btnSelection.ValidationGroup; }
			set { this.EnsureChildControls(); this.btnSelection.ValidationGroup = value; }
		}

		/// <summary>
		/// Defaults to true and is read when the wrapper div is built, adding float:right to the
		/// wrapper.
		/// </summary>
		internal bool FloatRight
		{
			get { return ConvertHelper.ConvertTo<bool>(this.ViewState["FloatRight"], true); }
			set { this.ViewState["FloatRight"] = value; this.EnsureChildControls(); }
		}

		public bool IsAccentInsensitiveFilter
		{
			get { this.EnsureChildControls(); return this.slnGridSelection.IsAccentInsensitiveFilter; }
			set { this.EnsureChildControls(); this.slnGridSelection.IsAccentInsensitiveFilter = value; }
		}

		#endregion

		#region ChildControl
		/// <summary>
		/// Builds the button, an 800x500 popup closed only by its close button, a grid paged at 14
		/// rows and a confirm button. The grid and confirm button go inside the popup, and the
		/// button and popup go inside an UpdatePanel.
		/// </summary>
		protected override void CreateChildControls()
		{
			Controls.Clear();

			HtmlGenericControl div = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-SearchSelection-Wrapper");

			if (this.FloatRight)
			{
				div.Style.Add("float", "right");
			}

			this.btnSelection = ControlHelper.Create<Button>("btnSelection");
			this.btnSelection.CssClass = "Pridemex-SearchSelection-Selection";
			this.btnSelection.ImageUrl = this.ButtonImageUrl.IsNotEmpty()
				? this.ButtonImageUrl
				: ResourceHelper.GetImageResourceUrl(this, "bt-select.png");
			this.btnSelection.SkinID = this.ButtonSkinID;
			this.btnSelection.Click += new EventHandler(btnOpenSelection_Click);

			this.ppuSelection = ControlHelper.Create<Popup>("ppuSelection");
			this.ppuSelection.Width = Unit.Pixel(800);
			this.ppuSelection.Height = Unit.Pixel(500);
			this.ppuSelection.CloseAction = CloseAction.CloseButton;
			this.slnGridSelection = ControlHelper.Create<GridSelection>("slnSelection");
			this.slnGridSelection.DataSearch += new SearchEventHandler(slnSelection_DataSearch);
			this.slnGridSelection.AllowPaging = true;
			this.slnGridSelection.PageSize = 14;

			this.btnConfirm = ControlHelper.Create<Button>("btnConfirmSelection");
			this.btnConfirm.CssClass = "Pridemex-SearchSelection-Confirm";
			this.btnConfirm.ImageUrl = ResourceHelper.GetImageResourceUrl(this, "bt-OK.png");
			this.btnConfirm.Click += new EventHandler(btnConfirmSelection_Click);

			this.ppuSelection.Controls.Add(this.slnGridSelection);
			this.ppuSelection.Controls.Add(this.btnConfirm);

			var upp = new UpdatePanel();
			upp.ID = "uppSearchSelection";
			upp.ContentTemplate = new SearchSelectionTemplate(this.btnSelection, this.ppuSelection);

			div.Controls.Add(upp);
			Controls.Add(div);

			base.CreateChildControls();
		}
		#endregion

		#region OnLoad
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (!this.Page.IsPostBack)
			{
				this.Actived = false;
			}
		}
		#endregion

		#region Metodos
		public override void RenderBeginTag(HtmlTextWriter writer) { }
		public override void RenderEndTag(HtmlTextWriter writer) { }

		public void Clear()
		{
			EnsureChildControls();
			this.slnGridSelection.Clear();
		}
		public IEnumerable<T> GetSelectedKeys<T>()
		{
			EnsureChildControls();
			return this.slnGridSelection.GetSelectedKeys<T>();
		}

		/// <summary>
		/// Returns one entry per selected row, holding the values of the given field names;
		/// MultiSelection reads each entry as an object array in the same order.
		/// </summary>
		public IEnumerable<object> GetSelectedFieldValues(params string[] fieldNames)
		{
			EnsureChildControls();
			return this.slnGridSelection.GetSelectedFieldValues(fieldNames);
		}

		/// <summary>
		/// Replaces the current checks with exactly the given keys. It does not call
		/// EnsureChildControls, so the grid must already exist.
		/// </summary>
		internal void SetKeys<T>(params T[] keys)
		{
			this.slnGridSelection.UncheckAll();
			this.slnGridSelection.CheckAll(keys);
		}

		/// <summary>
		/// Removes the float style from the selection button only, not from the wrapper div styled
		/// by FloatRight.
		/// </summary>
		internal void RemoveFloatLeft()
		{
			this.EnsureChildControls();
			this.btnSelection.Style.Remove("float");
		}
		#endregion

		#region Privados
		/// <summary>
		/// Prefers the grid's own Source. Otherwise it raises DataSearch with fresh arguments and
		/// returns whatever a handler put in DataSource. Unlike searches started by the grid, this
		/// one is raised whether or not Actived is set.
		/// </summary>
		private object GetDataSource()
		{
			EnsureChildControls();
			var dataSource = this.slnGridSelection.Source;

			if (dataSource.IsNull())
			{
				var searchEvent = new SearchEventArgs();

				RaiseDataSearch(searchEvent);
				dataSource = searchEvent.DataSource;
			}

			return dataSource;
		}

		private void RaiseDataSearch(SearchEventArgs e)
		{
			if (this.DataSearch.IsNotNull())
			{
				this.DataSearch(this, e);
			}
		}

		/// <summary>
		/// Raises DataSelected with the grid's checked keys before hiding the popup, which also
		/// clears Actived.
		/// </summary>
		private void SelectionConfirm()
		{
			var items = this.slnGridSelection.GetSelectedKeys<object>();

			SelectData(items);
			ShowPopUp(false);
		}

		private void SelectData(IEnumerable<object> items)
		{
			if (this.DataSelected.IsNotNull())
			{
				var eventArgs = new MultiSelectedEventArgs(items);

				this.DataSelected(this, eventArgs);
			}
		}

		/// <summary>
		/// ShowPopUp sets Actived to true before the check below, so opening binds the grid and,
		/// without PersistSelection, clears its checks.
		/// </summary>
		private void OpenSelection()
		{
			this.EnsureChildControls();
			ShowPopUp();

			if (this.Actived)
			{
				this.slnGridSelection.DataBind();

				if (!this.PersistSelection)
				{
					this.slnGridSelection.Clear();
				}
			}
		}

		private void ShowPopUp(bool exibe = true)
		{
			this.ppuSelection.Show(exibe);
			this.Actived = exibe;
		}
		#endregion

		#region Eventos

		/// <summary>
		/// Grid searches reach the owner only while the popup is active, so no data is requested
		/// through the grid before the popup is opened.
		/// </summary>
		protected void slnSelection_DataSearch(object sender, SearchEventArgs e)
		{
			if (this.Actived)
			{
				RaiseDataSearch(e);
			}
		}

		protected void btnOpenSelection_Click(object sender, EventArgs e)
		{
			OpenSelection();
		}

		protected void btnConfirmSelection_Click(object sender, EventArgs e)
		{
			SelectionConfirm();
		}

		/// <summary>
		/// Adds the existing button and popup to the UpdatePanel's container, so the fields keep
		/// referring to the rendered controls.
		/// </summary>
		private class SearchSelectionTemplate : ITemplate
		{
			private Button _button;
			private Popup _popup;

			public SearchSelectionTemplate(Button button, Popup popup)
			{
				_button = button;
				_popup = popup;
			}

			public void InstantiateIn(Control container)
			{
				container.Controls.Add(_button);
				container.Controls.Add(_popup);
			}
		}
		#endregion
	}
}
