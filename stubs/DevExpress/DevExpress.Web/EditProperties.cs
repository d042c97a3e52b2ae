// Small working stand-in for the DevExpress column editor properties (the PropertiesTextEdit,
// PropertiesComboBox, ... objects of grid and tree-list columns), written from the callers in this
// repository. It is not the maker's code. The settings live in the column's ViewState so a column
// added in code keeps them across postbacks; each properties object can build the editor the grid's
// edit form uses.
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxEditors
{
    /// <summary>Base of the column editor properties.</summary>
    public class EditPropertiesBase : StateProperties
    {
        private ValidationSettings _validation;
        private readonly Func<StateBag> _bag;
        private readonly string _prefix;
        private readonly AppearanceStyle _invalidStyle = new AppearanceStyle();
        private readonly AppearanceStyle _style = new AppearanceStyle();

        public EditPropertiesBase() { }
        internal EditPropertiesBase(Func<StateBag> bag, string prefix) : base(bag, prefix) { _bag = bag; _prefix = prefix; }

        public string DisplayFormatString { get { return GetValue("DisplayFormatString", string.Empty); } set { SetValue("DisplayFormatString", value); } }
        public string NullText { get { return GetValue("NullText", string.Empty); } set { SetValue("NullText", value); } }
        public bool EncodeHtml { get { return GetValue("EncodeHtml", true); } set { SetValue("EncodeHtml", value); } }
        public AppearanceStyle InvalidStyle { get { return _invalidStyle; } }
        public AppearanceStyle Style { get { return _style; } }
        public ValidationSettings ValidationSettings
        {
            get { return _validation ?? (_validation = _bag == null ? new ValidationSettings() : new ValidationSettings(_bag, _prefix + "VS.")); }
        }
        public EditClientSideEvents ClientSideEvents { get; } = new EditClientSideEvents();

        /// <summary>Builds the editor the edit form shows for this column.</summary>
        public virtual ASPxEditBase CreateEditor()
        {
            return Configure(new ASPxTextBox());
        }

        protected T Configure<T>(T editor) where T : ASPxEdit
        {
            editor.ValidationSettings.RequiredField.IsRequired = ValidationSettings.RequiredField.IsRequired;
            editor.ValidationSettings.ValidationGroup = ValidationSettings.ValidationGroup;
            editor.InvalidStyle.BackColor = InvalidStyle.BackColor;
            editor.Width = Unit.Percentage(100);
            return editor;
        }

        /// <summary>The text a cell shows for a value.</summary>
        public virtual string FormatDisplayText(object value) { return DataItemHelper.Format(value, DisplayFormatString); }
    }

    public class TextEditProperties : EditPropertiesBase
    {
        public TextEditProperties() { }
        internal TextEditProperties(Func<StateBag> bag, string prefix) : base(bag, prefix) { }
        public int MaxLength { get { return GetValue("MaxLength", 0); } set { SetValue("MaxLength", value); } }
    }

    public class TextBoxProperties : TextEditProperties
    {
        private MaskSettings _mask;
        public TextBoxProperties() { }
        internal TextBoxProperties(Func<StateBag> bag, string prefix) : base(bag, prefix) { }
        public MaskSettings MaskSettings { get { return _mask ?? (_mask = new MaskSettings()); } }
        public override ASPxEditBase CreateEditor()
        {
            var e = Configure(new ASPxTextBox());
            e.MaxLength = MaxLength;
            if (!string.IsNullOrEmpty(MaskSettings.Mask)) { e.MaskSettings.Mask = MaskSettings.Mask; e.MaskSettings.IncludeLiterals = MaskSettings.IncludeLiterals; }
            return e;
        }
    }

    public class MemoProperties : TextEditProperties
    {
        public MemoProperties() { }
        internal MemoProperties(Func<StateBag> bag, string prefix) : base(bag, prefix) { }
        public int Rows { get; set; } = 4;
        public override ASPxEditBase CreateEditor() { var e = Configure(new ASPxMemo()); e.Rows = Rows; e.MaxLength = MaxLength; return e; }
    }

    public class SpinEditProperties : TextEditProperties
    {
        private readonly SpinButtons _spinButtons = new SpinButtons();
        public SpinEditProperties() { }
        internal SpinEditProperties(Func<StateBag> bag, string prefix) : base(bag, prefix) { }
        public SpinButtons SpinButtons { get { return _spinButtons; } }
        public bool AllowMouseWheel { get; set; } = true;
        /// <summary>
        /// In this stub, AllowMouseWheel, Increment and SpinButtons are stored but CreateEditor
        /// never copies them to the editor, whereas a DevExpress spin editor steps its value by
        /// Increment when a spin button is clicked or the mouse wheel turns.
        /// </summary>
        public decimal Increment { get; set; } = 1m;
        public decimal MinValue { get { return GetValue("MinValue", 0m); } set { SetValue("MinValue", value); } }
        public decimal MaxValue { get { return GetValue("MaxValue", 0m); } set { SetValue("MaxValue", value); } }
        public int DecimalPlaces { get { return GetValue("DecimalPlaces", 0); } set { SetValue("DecimalPlaces", value); } }
        public SpinEditNumberType NumberType { get { return GetValue("NumberType", SpinEditNumberType.Float); } set { SetValue("NumberType", value); } }
        public override ASPxEditBase CreateEditor()
        {
            var e = Configure(new ASPxSpinEdit());
            e.MinValue = MinValue; e.MaxValue = MaxValue; e.DecimalPlaces = DecimalPlaces; e.NumberType = NumberType;
            if (MaxLength > 0) e.MaxLength = MaxLength;
            return e;
        }
    }

    public class DateEditColumnProperties : EditPropertiesBase
    {
        public DateEditColumnProperties() { }
        internal DateEditColumnProperties(Func<StateBag> bag, string prefix) : base(bag, prefix) { }
        public string EditFormatString { get { return GetValue("EditFormatString", string.Empty); } set { SetValue("EditFormatString", value); } }
        /// <summary>
        /// In this stub, UseMaskBehavior is stored but CreateEditor never passes it on, so the edit
        /// form's date editor takes free text, whereas in DevExpress setting it turns on masked
        /// date input.
        /// </summary>
        public bool UseMaskBehavior { get; set; }
        public override ASPxEditBase CreateEditor()
        {
            var e = Configure(new ASPxDateEdit());
            if (!string.IsNullOrEmpty(EditFormatString)) e.EditFormatString = EditFormatString;
            else if (!string.IsNullOrEmpty(DisplayFormatString)) e.DisplayFormatString = DisplayFormatString;
            return e;
        }
        public override string FormatDisplayText(object value)
        {
            return DataItemHelper.Format(value, string.IsNullOrEmpty(DisplayFormatString) ? "d" : DisplayFormatString);
        }
    }

    public class TimeEditProperties : DateEditColumnProperties
    {
        public TimeEditProperties() { }
        internal TimeEditProperties(Func<StateBag> bag, string prefix) : base(bag, prefix) { }
        public override ASPxEditBase CreateEditor()
        {
            var e = Configure(new ASPxTimeEdit());
            e.EditFormatString = string.IsNullOrEmpty(EditFormatString) ? "HH:mm" : EditFormatString;
            return e;
        }
        public override string FormatDisplayText(object value)
        {
            return DataItemHelper.Format(value, string.IsNullOrEmpty(DisplayFormatString) ? "t" : DisplayFormatString);
        }
    }

    public class CheckBoxProperties : EditPropertiesBase
    {
        public CheckBoxProperties() { }
        internal CheckBoxProperties(Func<StateBag> bag, string prefix) : base(bag, prefix) { }
        public string DisplayTextChecked { get; set; }
        public string DisplayTextUnchecked { get; set; }
        public override ASPxEditBase CreateEditor() { return Configure(new ASPxCheckBox()); }
        public override string FormatDisplayText(object value)
        {
            bool b = value is bool && (bool)value;
            if (b && !string.IsNullOrEmpty(DisplayTextChecked)) return DisplayTextChecked;
            if (!b && !string.IsNullOrEmpty(DisplayTextUnchecked)) return DisplayTextUnchecked;
            return base.FormatDisplayText(value);
        }
    }

    public class ComboBoxProperties : EditPropertiesBase
    {
        private readonly ListEditItemCollection _items = new ListEditItemCollection();
        public ComboBoxProperties() { }
        internal ComboBoxProperties(Func<StateBag> bag, string prefix) : base(bag, prefix) { }
        public object DataSource { get; set; }
        public string DataSourceID { get { return GetValue("DataSourceID", string.Empty); } set { SetValue("DataSourceID", value); } }
        public string TextField { get { return GetValue("TextField", string.Empty); } set { SetValue("TextField", value); } }
        public string ValueField { get { return GetValue("ValueField", string.Empty); } set { SetValue("ValueField", value); } }
        public string TextFormatString { get { return GetValue("TextFormatString", string.Empty); } set { SetValue("TextFormatString", value); } }
        public Type ValueType { get { return GetValue<Type>("ValueType", null); } set { SetValue("ValueType", value); } }
        /// <summary>
        /// In this stub, EnableCallbackMode and CallbackPageSize are stored but unused, and
        /// CreateEditor binds the whole DataSource at once, whereas in DevExpress callback mode
        /// loads the combo's items on demand in pages of CallbackPageSize.
        /// </summary>
        public bool EnableCallbackMode { get; set; }
        public int CallbackPageSize { get; set; } = 100;
        public DropDownStyle DropDownStyle { get; set; }
        public ListEditItemCollection Items { get { return _items; } }
        public override ASPxEditBase CreateEditor()
        {
            var e = Configure(new ASPxComboBox());
            if (ValueType != null) e.ValueType = ValueType;
            e.TextField = TextField;
            e.ValueField = ValueField;
            e.DropDownStyle = DropDownStyle;
            foreach (var item in _items) e.Items.Add(new ListEditItem(item.Text, item.Value));
            if (DataSource != null) { e.DataSource = DataSource; e.DataBind(); }
            return e;
        }
        /// <summary>A combo column shows the text of the item whose value is the cell value.</summary>
        public override string FormatDisplayText(object value)
        {
            foreach (var item in _items) if (DataItemHelper.ValuesEqual(item.Value, value)) return item.Text;
            if (DataSource != null && !string.IsNullOrEmpty(ValueField))
                foreach (var row in DataItemHelper.ToList(DataSource))
                    if (DataItemHelper.ValuesEqual(DataItemHelper.GetValue(row, ValueField), value))
                        return DataItemHelper.Format(DataItemHelper.GetValue(row, string.IsNullOrEmpty(TextField) ? ValueField : TextField), DisplayFormatString);
            return base.FormatDisplayText(value);
        }
    }
}
