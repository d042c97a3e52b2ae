/*
 * A composite ASP.NET control made of a caption label, a value text box, a Search popup and a
 * read-only text box, all placed in a conditional UpdatePanel so typing a value or choosing from
 * the popup refreshes only this block. Typed input, popup choices and assignments to Key or Item
 * all end in SelectData. SelectData finds the matching record in the Search control's Source,
 * keeps its key in ViewState, copies its value and text fields into the two boxes and may raise
 * DataSelected. Most properties call EnsureChildControls first because they forward to child
 * controls that exist only after CreateChildControls has run. The inner Search's DataSearch and
 * DataFilterColumn events are re-raised with this control as sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

using System.Web.UI.WebControls;
using System.ComponentModel;
using Pridemex.NewFramework.Web;
using Pridemex.NewFramework;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxEditors;



namespace Pridemex.NewFramework.Web.Controls
{
	[DefaultProperty("Text")]
	[ToolboxData("<{0}:LinkedSearch runat=\"server\" ></{0}:LinkedSearch>")]
	public class LinkedSearch : WebControl, INamingContainer, IMaskControl, IExtendedControl
	{
		#region Componentes

		private Label lblLabel;

		private TextBox txtValueField;

		/// <summary>
		/// Besides showing the popup, this control owns the Source list that every key and value
		/// lookup below scans.
		/// </summary>
		private Search schSearch;

		/// <summary>
		/// Shows the matched item's TextFieldName value; it is disabled on the client, so it only
		/// changes through FillValues.
		/// </summary>
		private TextBox txtTextField;

		#endregion

		#region Eventos

		public event SearchEventHandler DataSearch;

		public event SelectedEventHandler DataSelected;

		public event FilterColumnEventHandler DataFilterColumn;

		#endregion

		#region Propriedades

		/// <summary>
		/// Names the property on each Source item that acts as its key; GetSelectedItemByKey,
		/// SearchByItem and SelectData all evaluate it.
		/// </summary>
		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string KeyFieldName
		{
			get
			{
				// Without this call schSearch would still be null before CreateChildControls has
				// run.
				EnsureChildControls();
				return schSearch.KeyFieldName;
			}
			set
			{
				EnsureChildControls();
				schSearch.KeyFieldName = value;
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string PopupCaption
		{
			get
			{
				EnsureChildControls();
				return schSearch.PopupCaption;
			}
			set
			{
				EnsureChildControls();
				schSearch.PopupCaption = value;
			}
		}

		/// <summary>
		/// Kept in this control's ViewState rather than on a child, so it can be read without
		/// building the children; it names the item property compared with typed input and shown in
		/// txtValueField.
		/// </summary>
		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string ValueFieldName
		{
			get
			{
				return ConvertHelper.ToString(ViewState["ValueFieldName"]);
			}
			set
			{
				ViewState["ValueFieldName"] = value;
			}
		}

		/// <summary>
		/// Names the item property copied into the disabled text box by FillValues.
		/// </summary>
		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string TextFieldName
		{
			get
			{
				return ConvertHelper.ToString(ViewState["TextFieldName"]);
			}
			set
			{
				ViewState["TextFieldName"] = value;
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string ColumnCaption
		{
			get
			{
				EnsureChildControls();
				return schSearch.ColumnCaption;
			}
			set
			{
				EnsureChildControls();
				schSearch.ColumnCaption = value;
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string ColumnFieldName
		{
			get
			{
				EnsureChildControls();
				return schSearch.ColumnFieldName;
			}
			set
			{
				EnsureChildControls();
				schSearch.ColumnFieldName = value;
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string ColumnWidth
		{
			get
			{
				EnsureChildControls();
				return schSearch.ColumnWidth;
			}
			set
			{
				EnsureChildControls();
				schSearch.ColumnWidth = value;
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string ColumnFormat
		{
			get
			{
				EnsureChildControls();
				return schSearch.ColumnFormat;
			}
			set
			{
				EnsureChildControls();
				schSearch.ColumnFormat = value;
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string ColumnMaxLength
		{
			get
			{
				EnsureChildControls();
				return schSearch.ColumnMaxLength;
			}
			set
			{
				EnsureChildControls();
				schSearch.ColumnMaxLength = value;
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string LabelCaption
		{
			get
			{
				EnsureChildControls();
				return lblLabel.Text;
			}
			set
			{
				EnsureChildControls();
				lblLabel.Text = value;
			}
		}

		/// <summary>
		/// The getter reads ViewState only; the setter also pushes the width to the child controls
		/// through ControlHelper.ConfigWidth.
		/// </summary>
		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string Width
		{
			get
			{
				return ConvertHelper.ToString(ViewState["Width"]);
			}
			set
			{
				EnsureChildControls();
				ViewState["Width"] = value;
				ControlHelper.ConfigWidth(Width, txtValueField, lblLabel, txtValueField, txtTextField);
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[Localizable(true)]
		public string Mask
		{
			get
			{
				EnsureChildControls();
				return this.txtValueField.Mask;
			}
			set
			{
				EnsureChildControls();
				this.txtValueField.Mask = value;
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public MaskSettings MaskSettings
		{
			get
			{
				EnsureChildControls();
				return this.txtValueField.MaskSettings;
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string ValidationGroup
		{
			get
			{
				EnsureChildControls();
				return this.txtValueField.ValidationSettings.ValidationGroup;
			}
			set
			{
				EnsureChildControls();
				this.txtValueField.ValidationSettings.ValidationGroup = value;
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue(false)]
		[Localizable(true)]
		public bool IsRequired
		{
			get
			{
				EnsureChildControls();
				return this.txtValueField.ValidationSettings.RequiredField.IsRequired;
			}
			set
			{
				EnsureChildControls();
				this.txtValueField.ValidationSettings.RequiredField.IsRequired = value;
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue(0)]
		[Localizable(true)]
		public int ValueMaxLength
		{
			get
			{
				EnsureChildControls();
				return this.txtValueField.MaxLength;
			}
			set
			{
				EnsureChildControls();
				this.txtValueField.MaxLength = value;
			}
		}

		/// <summary>
		/// The getter returns whatever FillValues last stored. The setter does not store the value
		/// directly: it looks it up in Source, so the stored key comes from the matched item.
		/// </summary>
		[Bindable(true)]
		[Category("Data")]
		[DefaultValue(null)]
		[Localizable(true)]
		public object Key
		{
			get
			{
				return this.ViewState["Key"];
			}
			set
			{
				EnsureChildControls();
				SearchByKey(value);
			}
		}

		/// <summary>
		/// Each read searches Source again for the current Key. On write, the instance found in
		/// Source with the same key replaces the given object when one exists.
		/// </summary>
		[Bindable(true)]
		[Category("Data")]
		[DefaultValue(null)]
		[Localizable(true)]
		public object Item
		{
			get
			{
				EnsureChildControls();
				return GetSelectedItemByKey(Key);
			}
			set
			{
				EnsureChildControls();
				SearchByItem(value);
			}
		}

		/// <summary>
		/// Reads as true while nothing is stored. The setter enables or disables the value box and
		/// the search popup, but never the text box.
		/// </summary>
		[Bindable(true)]
		[DefaultValue(true)]
		[Localizable(true)]
		public bool ClientEnabled
		{
			get
			{
				return ConvertHelper.ConvertTo<bool>(ViewState["ClientEnabled"], true);
			}
			set
			{
				EnsureChildControls();
				ViewState["ClientEnabled"] = value;
				this.txtValueField.ClientEnabled = value;
				this.schSearch.ClientEnabled = value;
			}
		}

		[Bindable(true)]
		[DefaultValue(true)]
		[Localizable(true)]
		public bool AlwaysLoadSource
		{
			get
			{
				EnsureChildControls();
				return this.schSearch.AlwaysLoadSource;
			}
			set
			{
				EnsureChildControls();
				this.schSearch.AlwaysLoadSource = value;
			}
		}

		public bool IsAccentInsensitiveFilter
		{
			get
			{
				EnsureChildControls();
				return schSearch.IsAccentInsensitiveFilter;
			}
			set
			{
				EnsureChildControls();
				this.schSearch.IsAccentInsensitiveFilter = value;
			}
		}

		public object Source
		{
			get
			{
				EnsureChildControls();
				return this.schSearch.Source;
			}
		}

		#endregion

		#region Métodos

		protected override void OnPreRender(EventArgs e)
		{
			// Executa
			base.OnPreRender(e);
		}

		/// <summary>
		/// Controls.Clear keeps a rebuild from adding a second copy of the hierarchy.
		/// </summary>
		protected override void CreateChildControls()
		{
			//Limpa os controles
			Controls.Clear();

			HtmlGenericControl divWrapper = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-LinkedSearch-Wrapper");
			lblLabel = ControlHelper.Create<Label>("lblLabel");
			lblLabel.CssClass = "Pridemex-LinkedSearch-Label";
			txtValueField = ControlHelper.Create<TextBox>("txtValueField");
			txtValueField.CssClass = "Pridemex-LinkedSearch-ValueField";
			this.txtValueField.TextChanged += new EventHandler(txtValueField_TextChanged);
			// Posts back when the box changes, so txtValueField_TextChanged runs SearchByInput on
			// the server.
			this.txtValueField.AutoPostBack = true;
			schSearch = ControlHelper.Create<Search>("schSearch");
			schSearch.DataSelected +=new SelectedEventHandler(schSearch_DataSelected);
			schSearch.DataSearch += new SearchEventHandler(schSearch_DataSearch);
			schSearch.DataFilterColumn += new FilterColumnEventHandler(schSearch_DataFilterColumn);
			txtTextField = ControlHelper.Create<TextBox>("txtTextField");
			txtTextField.CssClass = "Pridemex-LinkedSearch-TextField";
			this.txtTextField.ClientEnabled = false;

			//Adiciona os controles no corpo
			UpdatePanel uppLinkedSearch = new UpdatePanel();
			uppLinkedSearch.ID = "uppLinkedSearch";
			// In Conditional mode the panel refreshes only through its triggers, not on every
			// asynchronous postback of the page.
			uppLinkedSearch.UpdateMode = UpdatePanelUpdateMode.Conditional;
			// These three triggers make value edits, popup selections and popup searches
			// asynchronous postbacks that redraw this panel.
			uppLinkedSearch.Triggers.Add(new AsyncPostBackTrigger { ControlID = this.txtValueField.ID, EventName = "TextChanged" });
			uppLinkedSearch.Triggers.Add(new AsyncPostBackTrigger { ControlID = this.schSearch.ID, EventName = "DataSelected" });
			uppLinkedSearch.Triggers.Add(new AsyncPostBackTrigger { ControlID = this.schSearch.ID, EventName = "DataSearch" });
			// The template holds the instances created above, so the fields of this class keep
			// pointing at the controls that are rendered.
			uppLinkedSearch.ContentTemplate = new LinkedSearchTemplate(this.lblLabel, this.txtValueField, this.schSearch, this.txtTextField);

			//Adiciona os controles
			divWrapper.Controls.Add(uppLinkedSearch);
			this.Controls.Add(divWrapper);
			//Executa
			base.CreateChildControls();
		}

		public override void Focus()
		{
			EnsureChildControls();
			this.txtValueField.Focus();
		}

		/// <summary>
		/// Resets the stored key, both boxes and the popup without raising DataSelected.
		/// </summary>
		public void Clear()
		{
			EnsureChildControls();
			ViewState["Key"] = null;
			this.txtTextField.Value = null;
			this.txtValueField.Value = null;
			this.schSearch.Clear();
		}

		#region Search

		/// <summary>
		/// Matches the typed text against ValueFieldName; the Change flag makes DataSelected fire
		/// even when the key stays the same, and a text with no match yields a null item.
		/// </summary>
		private void SearchByInput()
		{
			object value = this.txtValueField.Value;
			object item = GetSelectedItemByValue(value);
			SelectData(item, EnumControlActions.Change);
		}

		/// <summary>
		/// The Nothing flag means DataSelected fires only if the found key differs from the current
		/// Key.
		/// </summary>
		private void SearchByKey(object key)
		{
			object item = GetSelectedItemByKey(key);
			SelectData(item, EnumControlActions.Nothing);
		}

		/// <summary>
		/// For example, if the given object has key 7 and Source holds an item with key 7, the
		/// Source item is used; if not, the given object itself is displayed.
		/// </summary>
		private void SearchByItem(object item)
		{
			object key = ControlHelper.Eval(item, KeyFieldName);
            object newItem = GetSelectedItemByKey(key);
			if (newItem.IsNotNull())
			{
				item = newItem;
			}
			SelectData(item, EnumControlActions.Nothing);
		}

		/// <summary>
		/// Change forces the event. With Focus, FillValues moves focus back to the value box only
		/// when the resulting Key is null.
		/// </summary>
		private void SearchBySelect(object item)
		{
			SelectData(item, EnumControlActions.Change | EnumControlActions.Focus);
		}

		/// <summary>
		/// Compares string forms with EquivalentTo, so an int key 5 and an item key "5" are
		/// compared as the same text. The first match wins, and a null key returns null without
		/// reading Source.
		/// </summary>
		private object GetSelectedItemByKey(object key)
		{
			object item = null;
			if (key.IsNotNull())
			{
				IEnumerable<object> source = Source.CastAs<IEnumerable<object>>();
                if (source.HasItems()) 
				{
					String sKey = key.AsString();
					item = source.FirstOrDefault(x => ControlHelper.Eval(x, KeyFieldName).AsString().EquivalentTo(sKey));
				}
			}
			return item;
		}

		/// <summary>
		/// Unlike the key lookup, a null value is still converted and compared.
		/// </summary>
		private object GetSelectedItemByValue(object value)
		{
			object item = null;
			IEnumerable<object> source = Source.CastAs<IEnumerable<object>>();
			if (source.HasItems())
			{
				String sValue = value.AsString();
				item = source.FirstOrDefault(x => ControlHelper.Eval(x, ValueFieldName).AsString().EquivalentTo(sValue));
			}
			return item;
		}

		/// <summary>
		/// oldKey must be read before FillValues overwrites ViewState["Key"]; otherwise KeyChanged
		/// would compare the new key with itself. Example: the current Key is "10" and Key is set
		/// to 10, so no event fires; setting it to 12 raises DataSelected.
		/// </summary>
		private void SelectData(object selectedItem, EnumControlActions action)
		{
			String key = ControlHelper.Eval(selectedItem, KeyFieldName).AsString();
			object oldKey = this.Key;
			FillValues(selectedItem, action.HasFlag(EnumControlActions.Focus));
			if (DataSelected.IsNotNull() && (action.HasFlag(EnumControlActions.Change) || KeyChanged(key, oldKey))) 
			{
				SelectedEventArgs e = new SelectedEventArgs(key, selectedItem);
				DataSelected(this, e);
			}
		}

		/// <summary>
		/// Both sides are turned into strings before EquivalentTo compares them.
		/// </summary>
		private bool KeyChanged(object key, object oldKey)
		{
			return !key.AsString().EquivalentTo(oldKey.AsString());
		}

		/// <summary>
		/// Stores the key as evaluated from the item, without converting it to a string, so the Key
		/// getter returns it in that form.
		/// </summary>
		private void FillValues(object item, bool setFocus)
		{
			ViewState["Key"] = ControlHelper.Eval(item, KeyFieldName);
			this.txtValueField.Text = ControlHelper.Eval(item, ValueFieldName).AsString();
			this.txtTextField.Text = ControlHelper.Eval(item, TextFieldName).ParseToString();
			// Key here already reflects the value just stored above.
			if (setFocus && Key.IsNull()) 
			{
				Focus();
			}
		}

		/// <summary>
		/// Fires only when a handler is attached; the event arguments from the popup are passed
		/// through unchanged.
		/// </summary>
		private void RaiseDataSearch(SearchEventArgs e)
		{
			if (DataSearch.IsNotNull()) 
			{
				DataSearch(this, e);
			}
		}

		#endregion

		#region Eventos

		protected void txtValueField_TextChanged(object sender, EventArgs e)
		{
			SearchByInput();
		}

		protected void schSearch_DataSearch(object sender, SearchEventArgs e)
		{
			RaiseDataSearch(e);
		}

		/// <summary>
		/// A choice made in the popup goes through SearchBySelect, which always raises DataSelected
		/// and may refocus the value box.
		/// </summary>
		protected void schSearch_DataSelected(object sender, SelectedEventArgs e)
		{
			SearchBySelect(e.Item);
		}

		/// <summary>
		/// Forwarded with this control as sender and the popup's arguments unchanged.
		/// </summary>
		private void schSearch_DataFilterColumn(object sender, FilterColumnEventArgs e)
		{
			if (DataFilterColumn.IsNotNull())
			{
				DataFilterColumn(this, e);
			}
		}

		#endregion

		#endregion

		/// <summary>
		/// An ITemplate that places the four child controls made by CreateChildControls into the
		/// UpdatePanel. InstantiateIn adds them in the order label, value box, search, text box,
		/// which is the order they render.
		/// </summary>
		private class LinkedSearchTemplate : ITemplate
		{
			#region SCHEMA

			private Label lblLabel;
			private TextBox txtValueField;
			private Search schSearch;
			private TextBox txtTextField;

			#endregion
			public LinkedSearchTemplate()
			{ }
			public LinkedSearchTemplate(Label lbl, TextBox txtValue, Search search, TextBox txtText)
			{
				lblLabel = lbl;
				txtValueField = txtValue;
				schSearch = search;
				txtTextField = txtText;
			}

			public void InstantiateIn(Control container)
			{
				container.Controls.Add(lblLabel);
				container.Controls.Add(txtValueField);
				container.Controls.Add(schSearch);
				container.Controls.Add(txtTextField);
			}

		}
	}
}
