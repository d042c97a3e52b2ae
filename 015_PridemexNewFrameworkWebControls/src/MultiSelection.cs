/*
 * Combines a comma-separated text box and a SearchSelection popup into one multi-value picker,
 * both placed inside an UpdatePanel. Typed values are matched against the data source by
 * ValueFieldName, and popup picks are read back as key/value pairs. Both paths end in SelectData,
 * which stores the keys in ViewState, rewrites the text box and raises DataSelected. The data
 * source belongs to the inner SearchSelection, which asks the page for it through DataSearch; this
 * control re-raises that event. Properties that touch the child controls call EnsureChildControls
 * first so the children exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
	[ToolboxData("<{0}:MultiSelection runat=server></{0}:MultiSelection>")]
	public class MultiSelection : WebControl, INamingContainer
	{
		private TextBox txtValue;
		private SearchSelection slnSearchSelection;

		public event SearchEventHandler DataSearch;
		public event MultiSelectedEventHandler DataSelected;

		#region Propriedades
		/// <summary>
		/// Hides WebControl.Width with a string kept in ViewState, then passes it to
		/// ControlHelper.ConfigWidth along with the text box.
		/// </summary>
		[Bindable(true), Localizable(true), Category("Behavior"), DefaultValue("")]
		public new string Width
		{
			get { return ConvertHelper.ToString(ViewState["Width"]); }
			set
			{
				EnsureChildControls();
				ViewState["Width"] = value;
				ControlHelper.ConfigWidth((string)Width, txtValue, new[] { txtValue });
			}
		}

		[Bindable(true), Localizable(true), Category("Behavior"), DefaultValue("")]
		public string KeyFieldName
		{
			get { EnsureChildControls(); return slnSearchSelection.KeyFieldName; }
			set { EnsureChildControls(); slnSearchSelection.KeyFieldName = value; }
		}

		[Bindable(true), Localizable(true), Category("Behavior"), DefaultValue("")]
		public string ValidationGroup
		{
			get { EnsureChildControls(); return txtValue.ValidationSettings.ValidationGroup; }
			set { EnsureChildControls(); txtValue.ValidationSettings.ValidationGroup = value; }
		}

		[Bindable(true), Localizable(true), Category("Behavior"), DefaultValue("")]
		public bool IsRequired
		{
			get { EnsureChildControls(); return txtValue.ValidationSettings.RequiredField.IsRequired; }
			set { EnsureChildControls(); txtValue.ValidationSettings.RequiredField.IsRequired = value; }
		}

		/// <summary>
		/// Unlike KeyFieldName, this is kept in this control's ViewState and not passed to the
		/// selector. It names the field that typed text is matched against and that fills the text
		/// box.
		/// </summary>
		[Bindable(true), Localizable(true), Category("Behavior"), DefaultValue("")]
		public string ValueFieldName
		{
			get { return ConvertHelper.ToString(ViewState["ValueFieldName"]); }
			set { ViewState["ValueFieldName"] = value; }
		}

		[Bindable(true), Localizable(true), Category("Behavior"), DefaultValue("")]
		public string ColumnCaption
		{
			get { EnsureChildControls(); return slnSearchSelection.ColumnCaption; }
			set { EnsureChildControls(); slnSearchSelection.ColumnCaption = value; }
		}

		[Bindable(true), Localizable(true), Category("Behavior"), DefaultValue("")]
		public string ColumnFieldName
		{
			get { EnsureChildControls(); return slnSearchSelection.ColumnFieldName; }
			set { EnsureChildControls(); slnSearchSelection.ColumnFieldName = value; }
		}

		[Bindable(true), Localizable(true), Category("Behavior"), DefaultValue("")]
		public string ColumnWidth
		{
			get { EnsureChildControls(); return slnSearchSelection.ColumnWidth; }
			set { EnsureChildControls(); slnSearchSelection.ColumnWidth = value; }
		}

		[Bindable(true), Localizable(true), Category("Behavior"), DefaultValue("")]
		public string ColumnFormat
		{
			get { EnsureChildControls(); return slnSearchSelection.ColumnFormat; }
			set { EnsureChildControls(); slnSearchSelection.ColumnFormat = value; }
		}

		[Bindable(true), Localizable(true), Category("Appearance"), DefaultValue("")]
		public string ColumnMaxLength
		{
			get { EnsureChildControls(); return slnSearchSelection.ColumnMaxLength; }
			set { EnsureChildControls(); slnSearchSelection.ColumnMaxLength = value; }
		}

		[Bindable(true), Localizable(true), Category("Behavior"), DefaultValue("")]
		public string PopupCaption
		{
			get { EnsureChildControls(); return slnSearchSelection.PopupCaption; }
			set { EnsureChildControls(); slnSearchSelection.PopupCaption = value; }
		}

		/// <summary>
		/// Returns the keys stored by the last SelectData. When the stored value has no items, for
		/// example before any selection or after Clear, it falls back to the key of every item in
		/// Source, so an empty selection reads as all keys.
		/// </summary>
		[Bindable(true), Localizable(true), Category("Data"), DefaultValue(null)]
		public IEnumerable Keys
		{
			get
			{
				var keys = ViewState["Keys"].CastAs<IEnumerable>();

				if (keys.HasNotItems())
				{
					var source = Source.CastAs<IEnumerable<object>>();

					keys = source.Select(x => ControlHelper.Eval(x, KeyFieldName)).ToList();
				}

				return keys;
			}
			// Looks up display values through SearchByKeys, which stores the given keys as they
			// are and refreshes the text box.
			set
			{
				EnsureChildControls();
				var keys = value.ToList<object>();

				SearchByKeys(keys);
			}
		}

		/// <summary>
		/// Read from the inner SearchSelection, which may raise DataSearch to obtain it, so reading
		/// Source can run page handlers.
		/// </summary>
		[Bindable(true), Category("Data"), DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Source { get { return GetDataSource(); } }

		/// <summary>
		/// Defaults to true when ViewState holds nothing; the setter pushes the flag to both
		/// children.
		/// </summary>
		[Bindable(true), Localizable(true), DefaultValue(true)]
		public bool ClientEnabled
		{
			get { return ConvertHelper.ConvertTo<bool>(ViewState["ClientEnabled"], true); }
			set
			{
				EnsureChildControls();
				ViewState["ClientEnabled"] = value;
				this.txtValue.ClientEnabled = value;
				this.slnSearchSelection.ClientEnabled = value;
			}
		}

		public bool IsAccentInsensitiveFilter
		{
			get { EnsureChildControls(); return this.slnSearchSelection.IsAccentInsensitiveFilter; }
			set { EnsureChildControls(); this.slnSearchSelection.IsAccentInsensitiveFilter = value; }
		}

		#endregion

		#region ChildControl
		/// <summary>
		/// Wires the children's events to this control's handlers and hosts the children in an
		/// UpdatePanel triggered by the text box's TextChanged and the selector's DataSearch and
		/// DataSelected events.
		/// </summary>
		protected override void CreateChildControls()
		{
			Controls.Clear();

			HtmlGenericControl div = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-MultiSelection-Wrapper");

			this.txtValue = ControlHelper.Create<TextBox>("txtValueField");
			this.txtValue.CssClass = "Pridemex-MultiSelection-ValueField";
			// With AutoPostBack, each edit of the typed list posts back and runs SearchByInput.
			this.txtValue.AutoPostBack = true;
			this.txtValue.TextChanged += new EventHandler(txtValue_TextChanged);

			this.slnSearchSelection = ControlHelper.Create<SearchSelection>("slnSearchSelection");
			this.slnSearchSelection.ButtonImageUrl = ResourceHelper.GetImageResourceUrl(this, "bt-select.png");
			this.slnSearchSelection.DataSelected += new MultiSelectedEventHandler(slnSearchSelection_DataSelected);
			this.slnSearchSelection.DataSearch += new SearchEventHandler(slnSearchSelection_DataSearch);
			// PersistSelection keeps the grid's checks when the popup is reopened. FloatRight
			// false stops the selector's wrapper from getting float:right.
			this.slnSearchSelection.PersistSelection = true;
			this.slnSearchSelection.Enabled = true;
			this.slnSearchSelection.FloatRight = false;

			var upp = new UpdatePanel();

			upp.ID = "uppCheckSelection";
			upp.Triggers.Add(new AsyncPostBackTrigger { ControlID = this.txtValue.ID, EventName = "TextChanged" });
			upp.Triggers.Add(new AsyncPostBackTrigger { ControlID = this.slnSearchSelection.ID, EventName = "DataSearch" });
			upp.Triggers.Add(new AsyncPostBackTrigger { ControlID = this.slnSearchSelection.ID, EventName = "DataSelected" });

			upp.ContentTemplate = new MultiSelectionTemplate(this.txtValue, this.slnSearchSelection);

			div.Controls.Add(upp);
			Controls.Add(div);

			base.CreateChildControls();
		}
		#endregion

		#region Metodos
		/// <summary>
		/// Empty overrides suppress the outer tag that WebControl would render, leaving the wrapper
		/// div outermost.
		/// </summary>
		public override void RenderBeginTag(HtmlTextWriter writer) { }
		public override void RenderEndTag(HtmlTextWriter writer) { }

		public override void Focus()
		{
			EnsureChildControls();
			this.txtValue.Focus();
		}

		/// <summary>
		/// Removing the stored keys makes Keys fall back to every key in Source afterwards.
		/// </summary>
		public void Clear()
		{
			EnsureChildControls();
			this.txtValue.Text = string.Empty;
			this.slnSearchSelection.Clear();
			this.ViewState["Keys"] = null;
		}

		public IEnumerable<T> GetSelectedKeys<T>()
		{
			return this.Keys.ConvertAllTo<T>();
		}

		#endregion

		#region Privados
		private object GetDataSource()
		{
			EnsureChildControls();
			var dataSource = this.slnSearchSelection.Source;

			return dataSource;
		}

		/// <summary>
		/// Example: the text "a, b" gives "a" and " b", which are trimmed to "a" and "b"; every
		/// source item whose ValueFieldName value matches either one is selected. Only the first
		/// 100 entries are used. With no input or no source, the selection becomes empty.
		/// </summary>
		private void SearchByInput()
		{
			var selectedData = Enumerable.Empty<object>();
			var values = txtValue.Text.SplitWith<string>(",").Take(100);
			var source = this.Source.CastAs<IEnumerable<object>>();

			if (values.HasItems() && source.HasItems())
			{
				var sValues = values.ToArray(k => k.Trim());

				selectedData = source
					.Where(x => ControlHelper.Eval(x, ValueFieldName).AsString().EquivalentAny(sValues))
					.ToList();
			}

			// Keys and values come from the same matched items, so both lists share one order.
			var keys = selectedData.Select(x => ControlHelper.Eval(x, KeyFieldName)).ToList();
			var valores = selectedData.Select(x => ControlHelper.Eval(x, ValueFieldName)).ToList();

			SelectData(keys, valores, false);
		}

		/// <summary>
		/// Keys are compared as trimmed strings against each item's KeyFieldName value. Only the
		/// display values come from the matches; SelectData stores the original keys, matched or
		/// not.
		/// </summary>
		private void SearchByKeys(IEnumerable<object> selectedKeys)
		{
			var selectedData = Enumerable.Empty<object>();
			var keys = selectedKeys.ConvertAllTo<string>();
			var source = this.Source.CastAs<IEnumerable<object>>();

			if (keys.HasItems() && source.HasItems())
			{
				var sKeys = keys.ToArray(k => k.Trim());

				selectedData = source
					.Where(x => ControlHelper.Eval(x, KeyFieldName).AsString().EquivalentAny(sKeys))
					.ToList();
			}

			var valor = selectedData.Select(x => ControlHelper.Eval(x, ValueFieldName)).ToList();

			SelectData(selectedKeys, valor, false);
		}

		/// <summary>
		/// Each selected row arrives as an object array holding the key at index 0 and the value at
		/// index 1, following the order of the two field names.
		/// </summary>
		private void SearchBySelect()
		{
			var selectionData = slnSearchSelection.GetSelectedFieldValues(KeyFieldName, ValueFieldName).ToList();
			var keys = selectionData.Select(x => x.CastAs<object[]>()[0]).ToList();
			var valores = selectionData.Select(x => x.CastAs<object[]>()[1]).ToList();
			
			SelectData(keys, valores, true);
		}

		/// <summary>
		/// Stores the keys for the Keys property, rewrites the text box and raises DataSelected
		/// with the same keys.
		/// </summary>
		private void SelectData(IEnumerable<object> keys, IEnumerable<object> values, bool isSelection)
		{
			this.ViewState["Keys"] = keys;
			FillValues(values, isSelection);

			// Typed or assigned keys replace the grid's checks, so the grid is cleared; a popup
			// selection keeps them.
			if (!isSelection)
			{
				slnSearchSelection.Clear();
			}

			if (this.DataSelected.IsNotNull())
			{
				var eventArgs = new MultiSelectedEventArgs(keys);

				this.DataSelected(this, eventArgs);
			}
		}

		/// <summary>
		/// A popup selection shows the fixed marker SELECAO instead of values. Otherwise the values
		/// become distinct, sorted strings, at most 100, joined by commas; for example, b, a, b
		/// gives "a,b". With no values, the text box gets a null value.
		/// </summary>
		private void FillValues(IEnumerable<object> values, bool isSelection)
		{
			object acronyms = null;

			if (values.HasItems())
			{
				acronyms = isSelection
					? "SELECAO"
					: values.ConvertAllTo<string>().Distinct().OrderBy(x => x).Take(100).JoinWith(",");
			}

			this.txtValue.Value = acronyms;
		}

		private void RaiseDataSearch(SearchEventArgs e)
		{
			if (this.DataSearch.IsNotNull())
			{
				this.DataSearch(this, e);
			}
		}
		#endregion

		#region Eventos
		protected void slnSearchSelection_DataSearch(object sender, SearchEventArgs e)
		{
			RaiseDataSearch(e);
		}

		protected void slnSearchSelection_DataSelected(object sender, MultiSelectedEventArgs e)
		{
			SearchBySelect();
		}

		protected void txtValue_TextChanged(object sender, EventArgs e)
		{
			SearchByInput();
		}
		#endregion

		/// <summary>
		/// Fills the UpdatePanel by adding the two controls already built in CreateChildControls
		/// rather than creating new ones.
		/// </summary>
		private class MultiSelectionTemplate : ITemplate
		{
			private TextBox _txtValue;
			private SearchSelection _msl;

			public MultiSelectionTemplate(TextBox txtValue, SearchSelection msl)
			{
				_txtValue = txtValue;
				_msl = msl;
			}

			public void InstantiateIn(Control container)
			{
				container.Controls.Add(_txtValue);
				container.Controls.Add(_msl);
			}
		}
	}
}
