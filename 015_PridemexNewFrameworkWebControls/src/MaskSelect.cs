/*
 * Pairs a combo box of masks with a text box. The chosen mask's Format is applied to the text,
 * either as a display format or as an input mask depending on DisplayMode. The combo is filled
 * lazily from Masks only while it has no items, during PreRender or when MaskText or MaskValue is
 * set. Picking a mask posts back, and SelectedIndexChanged runs SelectMask, which applies the
 * format and raises MaskChanged. DataBind and the two mask setters raise MaskChanged too. The
 * Masks list is saved in control state as the second half of a Pair, so it comes back on postbacks
 * even when ViewState is off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
	[DefaultProperty("Masks"),
	 ParseChildren(true),
	 PersistChildren(false),
	 ToolboxData("<{0}:MaskSelect runat=server></{0}:MaskSelect>")]
	public class MaskSelect
		: WebControl, INamingContainer
	{
		#region Controles

		private ComboBox ddlMask;
		private TextBox txtValue;

		#endregion Controles

		#region Implementation

		/// <summary>
		/// Raised after the new format is already on the text box, carrying the current mask value
		/// and text.
		/// </summary>
		public event MaskChangedEventHandler MaskChanged;

		[Bindable(true),
		 Category("Validation"),
		 DefaultValue(false),
		 Localizable(true)]
		public bool IsRequired
		{
			get
			{
				EnsureChildControls();
				return ddlMask.ValidationSettings.RequiredField.IsRequired;
			}
			set
			{
				EnsureChildControls();
				ddlMask.ValidationSettings.RequiredField.IsRequired = value;
			}
		}

		[Bindable(true),
		 Category("Behavior"),
		 Localizable(true)]
		public EnumMaskDisplayMode DisplayMode
		{
			get { return EnumHelper.GetEnumByValue<EnumMaskDisplayMode>(ViewState["DisplayMode"]); }
			set { ViewState["DisplayMode"] = value; }
		}

		[Bindable(true),
		 Category("Data"),
		 DefaultValue(""),
		 Localizable(true)]
		public string MaskText
		{
			get
			{
				EnsureChildControls();
				return ddlMask.SelectedText;
			}
			set
			{
				EnsureChildControls();
				// LoadMask runs before the comparison so the combo has items for the new text to
				// match.
				LoadMask();

				var text = value;

				// Setting the text already selected neither reapplies the mask nor raises
				// MaskChanged.
				if(text != MaskText)
				{
					ddlMask.SelectedText = text;
					SelectMask();
				}
			}
		}

		[Bindable(true),
		 Category("Data"),
		 DefaultValue(null),
		 Localizable(true)]
		public object MaskValue
		{
			get
			{
				EnsureChildControls();
				return ddlMask.SelectedValue;
			}
			set
			{
				EnsureChildControls();
				LoadMask();

				// Both sides go through ToInt to match the combo's int ValueType; for example,
				// setting "3" while 3 is selected changes nothing.
				var val = ConvertHelper.ToInt(value);

				if(val != ConvertHelper.ToInt(MaskValue))
				{
					ddlMask.SelectedValue = val;
					SelectMask();
				}
			}
		}

		[Bindable(true),
		 Category("Data"),
		 Localizable(true)]
		public string Text
		{
			get
			{
				EnsureChildControls();
				return txtValue.Text;
			}
			set
			{
				EnsureChildControls();
				txtValue.Text = value;
			}
		}

		[Bindable(true),
		 Category("Behavior"),
		 Localizable(true)]
		public string ValidationGroup
		{
			get
			{
				EnsureChildControls();
				// When the combo's group is null, the text box's group is returned instead.
				return ddlMask.ValidationSettings.ValidationGroup ?? txtValue.ValidationSettings.ValidationGroup;
			}
			set
			{
				EnsureChildControls();
				ddlMask.ValidationSettings.ValidationGroup = value;
				txtValue.ValidationSettings.ValidationGroup = value;
			}
		}

		[Bindable(true),
		 Category("Data"),
		 DefaultValue(null),
		 Localizable(true)]
		public object Value
		{
			get
			{
				EnsureChildControls();
				return txtValue.Value;
			}
			set
			{
				EnsureChildControls();
				txtValue.Value = value;
			}
		}

		[Bindable(true),
		 Category("Layout"),
		 DefaultValue(""),
		 Localizable(true)]
		public string Width
		{
			get { return ConvertHelper.ToString(ViewState["Width"]); }
			set
			{
				EnsureChildControls();
				ViewState["Width"] = value;
				ControlHelper.ConfigWidth(Width, ddlMask, txtValue, ddlMask);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty)]
		public List<Mask> Masks
		{
			// Kept in control state rather than ViewState; see SaveControlState and
			// LoadControlState.
			get { return _masks; }
			set { _masks = value; }
		}

		[Bindable(true),
		DefaultValue(true),
		Localizable(true)]
		public bool ClientEnabled
		{
			get { return ConvertHelper.ConvertTo(ViewState["ClientEnabled"], true); }
			set
			{
				EnsureChildControls();
				ViewState["ClientEnabled"] = value;
				ddlMask.ClientEnabled = value;
				txtValue.ClientEnabled = value;
			}
		}

		protected override void CreateChildControls()
		{
			var div = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-MaskSelect-Wrapper");

			ddlMask = ControlHelper.Create<ComboBox>("ddlMask");
			ddlMask.CssClass = "Pridemex-MaskSelect-Combo";
			// AutoPostBack makes a change of mask post back, so ddlMask_SelectedIndexChanged can
			// apply it on the server.
			ddlMask.AutoPostBack = true;
			ddlMask.SelectedIndexChanged += ddlMask_SelectedIndexChanged;

			txtValue = ControlHelper.Create<TextBox>("txtValue");
			txtValue.CssClass = "Pridemex-MaskSelect-Text";

			div.Controls.Add(ddlMask);
			div.Controls.Add(txtValue);

			Controls.Add(div);

			base.CreateChildControls();
		}

		protected override void OnPreRender(EventArgs e)
		{
			// Fills the combo before rendering if nothing has filled it earlier in the request.
			LoadMask();

			base.OnPreRender(e);
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// Without this registration, ASP.NET does not call SaveControlState or
			// LoadControlState, and Masks would be lost on postback.
			Page.RegisterRequiresControlState(this);
		}

		protected override object SaveControlState()
		{
			var state = base.SaveControlState();
			// First holds the base state and Second holds the mask list; LoadControlState unpacks
			// them in the same order.
			return new Pair(state, _masks);
		}

		protected override void LoadControlState(object savedState)
		{
			var pair = savedState.ConvertTo<Pair>();
			_masks = pair.Second.CastAs<List<Mask>>();
			base.LoadControlState(pair.First);
		}

		public override void Focus()
		{
			EnsureChildControls();
			txtValue.Focus();
		}

		public void Clear()
		{
			EnsureChildControls();
			txtValue.Text = string.Empty;
			// An index of -1 clears the selection. No mask is reapplied and no event is raised, so
			// the text box keeps the format from the last selection.
			ddlMask.SelectedIndex = -1;
		}

		public override void DataBind()
		{
			// Each DataBind reapplies the current mask and raises MaskChanged.
			SelectMask();
			base.DataBind();
		}

		#endregion Implementation

		#region Events

		protected void ddlMask_SelectedIndexChanged(object sender, EventArgs e)
		{
			SelectMask();
		}

		#endregion Events

		#region Methods

		private void LoadMask()
		{
			// The combo binds only while it is empty, so changes made to Masks after the first
			// load are not shown.
			if(ddlMask.Items.Count == 0)
			{
				// Each Mask supplies its Value property as the item value and its Type property as
				// the item text; the int ValueType makes SelectedValue an int.
				ddlMask.ValueField = "Value";
				ddlMask.TextField = "Type";

				ddlMask.ValueType = typeof(int);

				ddlMask.DataSource = Masks;
				ddlMask.DataBind();
			}
		}

		private void SetMask()
		{
			var val = ConvertHelper.ToInt(MaskValue);
			var mask = string.Empty;

			if(Masks.IsNotNull())
			{
				// If no mask has the selected value, the Format of a new Mask is used instead; for
				// example, value 7 with masks 1 and 2 takes the new Mask's Format.
				mask = Masks.FirstOrDefault(x => x.Value == val, new Mask()).Format;

				// Only the property matching the mode is set; the other one keeps its earlier
				// value, and any other mode sets neither.
				if(DisplayMode == EnumMaskDisplayMode.DisplayFormat)
				{
					txtValue.DisplayFormatString = mask;
				}
				else if(DisplayMode == EnumMaskDisplayMode.MaskFormat)
				{
					txtValue.Mask = mask;
				}
			}
		}

		private void SelectMask()
		{
			SetMask();

			if(MaskChanged.IsNotNull())
			{
				var e = new MaskChangedEventArgs(MaskValue, MaskText);
				MaskChanged(this, e);
			}
		}

		#endregion Methods

		#region Members

		private List<Mask> _masks;

		#endregion Members
	}
}
