// Small working stand-in for the DevExpress ASP.NET editors (DevExpress.Web.ASPxEditors: the editor
// base classes, text box, memo, spin, date, time, calendar, check box, radio button, button, image,
// binary image, progress bar and their settings), written from the callers in this repository. It is
// not the maker's code. Editors render plain HTML inputs, restore their posted values
// (IPostBackDataHandler), take part in Page.Validate(group) for required fields, and raise the
// events the callers handle. The list editors are in ListEditors.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxEditors
{
    /// <summary>
    /// Editor controls keep their settings and values in ViewState, and the nested settings objects
    /// reach it through a prefixed StateProperties key. Each ASPxEdit adds a hidden BaseValidator
    /// to Page.Validators in OnInit, so Page.Validate(group) calls Validate(), which checks the
    /// required field first and then the regular expression. In PreRender an enabled editor that is
    /// not read-only registers for post data. On postback LoadPostData passes the field named by
    /// UniqueID to LoadPostedValue, which compares it with the current text. Only a change raises
    /// ValueChanged and then the editor's own TextChanged, DateChanged or CheckedChanged event. The
    /// calendar instead takes "SEL|" or "NAV|" postback arguments, and the button, image, label and
    /// hyperlink build on the System.Web controls.
    /// </summary>
    public enum Display { None = 0, Static = 1, Dynamic = 2 }
    public enum DropDownStyle { DropDownList = 0, DropDown = 1 }
    public enum MaskIncludeLiteralsMode { All = 0, None = 1, DecimalSymbol = 2 }
    public enum SpinEditNumberType { Float = 0, Integer = 1 }
    public enum ErrorDisplayMode { ImageWithText, ImageWithTooltip, Text, None }
    public enum ListEditSelectionMode { Single = 0, Multiple = 1, CheckColumn = 2 }
    public enum IncrementalFilteringMode { None, StartsWith, Contains }

    /// <summary>Settings kept in the owning control's ViewState under a prefix.</summary>
    public abstract class StateProperties
    {
        private readonly Func<StateBag> _bag;
        private readonly string _prefix;
        private readonly Dictionary<string, object> _local = new Dictionary<string, object>();

        protected StateProperties() { }
        internal StateProperties(Func<StateBag> bag, string prefix) { _bag = bag; _prefix = prefix; }

        protected T GetValue<T>(string name, T defaultValue)
        {
            object o;
            if (_bag != null) o = _bag()[_prefix + name];
            else _local.TryGetValue(name, out o);
            return o == null ? defaultValue : (T)o;
        }

        protected void SetValue(string name, object value)
        {
            if (_bag != null) _bag()[_prefix + name] = value;
            else _local[name] = value;
        }
    }

    public class RequiredFieldValidationPattern : StateProperties
    {
        public RequiredFieldValidationPattern() { }
        internal RequiredFieldValidationPattern(Func<StateBag> bag, string prefix) : base(bag, prefix) { }
        public bool IsRequired { get { return GetValue("IsRequired", false); } set { SetValue("IsRequired", value); } }
        public string ErrorText { get { return GetValue("ErrorText", "Campo obrigatório."); } set { SetValue("ErrorText", value); } }
    }

    public class RegularExpressionValidationPattern : StateProperties
    {
        public RegularExpressionValidationPattern() { }
        internal RegularExpressionValidationPattern(Func<StateBag> bag, string prefix) : base(bag, prefix) { }
        public string ValidationExpression { get { return GetValue("Expr", string.Empty); } set { SetValue("Expr", value); } }
        public string ErrorText { get { return GetValue("ErrorText", "Valor inválido."); } set { SetValue("ErrorText", value); } }
    }

    /// <summary>Validation settings of an editor (required field and validation group).</summary>
    public class ValidationSettings : StateProperties
    {
        private RequiredFieldValidationPattern _required;
        private RegularExpressionValidationPattern _regex;
        private readonly Func<StateBag> _bagRef;
        private readonly string _prefixRef;

        public ValidationSettings() { }
        internal ValidationSettings(Func<StateBag> bag, string prefix) : base(bag, prefix) { _bagRef = bag; _prefixRef = prefix; }

        public RequiredFieldValidationPattern RequiredField
        {
            get { return _required ?? (_required = _bagRef == null ? new RequiredFieldValidationPattern() : new RequiredFieldValidationPattern(_bagRef, _prefixRef + "RF.")); }
        }
        public RegularExpressionValidationPattern RegularExpression
        {
            get { return _regex ?? (_regex = _bagRef == null ? new RegularExpressionValidationPattern() : new RegularExpressionValidationPattern(_bagRef, _prefixRef + "RE.")); }
        }
        public string ValidationGroup { get { return GetValue("ValidationGroup", string.Empty); } set { SetValue("ValidationGroup", value); } }
        public Display Display { get { return GetValue("Display", Display.Static); } set { SetValue("Display", value); } }
        public ErrorDisplayMode ErrorDisplayMode { get { return GetValue("ErrorDisplayMode", ErrorDisplayMode.ImageWithTooltip); } set { SetValue("ErrorDisplayMode", value); } }
        public string ErrorText { get { return GetValue("ErrorText", "Valor inválido."); } set { SetValue("ErrorText", value); } }
        public bool SetFocusOnError { get { return GetValue("SetFocusOnError", false); } set { SetValue("SetFocusOnError", value); } }
        public bool CausesValidation { get { return GetValue("CausesValidation", false); } set { SetValue("CausesValidation", value); } }
        /// <summary>
        /// Plain property with no effect in this stub, which has no server Validation event; in
        /// DevExpress, custom validation runs through the editor's Validation event.
        /// </summary>
        public bool EnableCustomValidation { get; set; }
    }

    /// <summary>Input-mask settings. The mask shapes Text into Value on the server; the client input is plain.</summary>
    public class MaskSettings : StateProperties
    {
        public MaskSettings() { }
        internal MaskSettings(Func<StateBag> bag, string prefix) : base(bag, prefix) { }
        public string Mask { get { return GetValue("Mask", string.Empty); } set { SetValue("Mask", value); } }
        public MaskIncludeLiteralsMode IncludeLiterals { get { return GetValue("IncludeLiterals", MaskIncludeLiteralsMode.All); } set { SetValue("IncludeLiterals", value); } }
        /// <summary>
        /// AllowMouseWheel, PromptChar, ErrorText and ShowHints are not read anywhere in this stub;
        /// DevExpress uses them in its masked input in the browser.
        /// </summary>
        public bool AllowMouseWheel { get; set; } = true;
        public char PromptChar { get; set; } = '_';
        public string ErrorText { get; set; }
        public bool ShowHints { get; set; }

        private static bool IsPlaceholder(char c) { return "09#LlAaCc".IndexOf(c) >= 0; }

        /// <summary>The value of a masked text: literals left out unless IncludeLiterals is All.</summary>
        internal string Unmask(string text)
        {
            var mask = Mask;
            // A mask containing "<" is returned unchanged here; DevExpress masks use angle
            // brackets for numeric ranges and enumerations, which this stub does not parse.
            if (string.IsNullOrEmpty(mask) || string.IsNullOrEmpty(text) || IncludeLiterals == MaskIncludeLiteralsMode.All || mask.Contains("<")) return text;
            var dec = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            var sb = new StringBuilder();
            foreach (char c in text)
            {
                if (char.IsLetterOrDigit(c)) sb.Append(c);
                else if (IncludeLiterals == MaskIncludeLiteralsMode.DecimalSymbol && dec.IndexOf(c) >= 0) sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>The text shown for a value: literals of the mask put back.</summary>
        internal string Apply(string value)
        {
            var mask = Mask;
            if (string.IsNullOrEmpty(mask) || string.IsNullOrEmpty(value) || IncludeLiterals == MaskIncludeLiteralsMode.All || mask.Contains("<")) return value;
            if (value.Any(c => !char.IsLetterOrDigit(c))) return value;
            var sb = new StringBuilder();
            int vi = 0;
            for (int i = 0; i < mask.Length && vi < value.Length; i++)
            {
                char m = mask[i];
                if (m == '\\' && i + 1 < mask.Length) { sb.Append(mask[++i]); continue; }
                if (IsPlaceholder(m)) sb.Append(value[vi++]);
                else sb.Append(m);
            }
            while (vi < value.Length) sb.Append(value[vi++]);
            return sb.ToString();
        }
    }

    public class SpinButtons
    {
        public bool ShowIncrementButtons { get; set; } = true;
        public bool ShowLargeIncrementButtons { get; set; }
    }

    public class EditButton
    {
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public string Text { get; set; }
        public ImageProperties Image { get; } = new ImageProperties();
    }

    public class DropDownButton : EditButton { }

    public class BrowseButtonProperties
    {
        public string Text { get; set; } = "...";
        public ImageProperties Image { get; } = new ImageProperties();
    }

    /// <summary>Client events of editors.</summary>
    public class EditClientSideEvents : ClientSideEvents
    {
        public EditClientSideEvents() { }
        internal EditClientSideEvents(Func<StateBag> state) : base(state) { }
        public string ValueChanged { get { return GetEventHandler("ValueChanged"); } set { SetEventHandler("ValueChanged", value); } }
        public string TextChanged { get { return GetEventHandler("TextChanged"); } set { SetEventHandler("TextChanged", value); } }
        public string GotFocus { get { return GetEventHandler("GotFocus"); } set { SetEventHandler("GotFocus", value); } }
        public string LostFocus { get { return GetEventHandler("LostFocus"); } set { SetEventHandler("LostFocus", value); } }
        public string KeyPress { get { return GetEventHandler("KeyPress"); } set { SetEventHandler("KeyPress", value); } }
        public string KeyDown { get { return GetEventHandler("KeyDown"); } set { SetEventHandler("KeyDown", value); } }
        public string KeyUp { get { return GetEventHandler("KeyUp"); } set { SetEventHandler("KeyUp", value); } }
        public string Validation { get { return GetEventHandler("Validation"); } set { SetEventHandler("Validation", value); } }
        public string CheckedChanged { get { return GetEventHandler("CheckedChanged"); } set { SetEventHandler("CheckedChanged", value); } }
        public string SelectedIndexChanged { get { return GetEventHandler("SelectedIndexChanged"); } set { SetEventHandler("SelectedIndexChanged", value); } }
        public string DateChanged { get { return GetEventHandler("DateChanged"); } set { SetEventHandler("DateChanged", value); } }
        public string NumberChanged { get { return GetEventHandler("NumberChanged"); } set { SetEventHandler("NumberChanged", value); } }
        public string DropDown { get { return GetEventHandler("DropDown"); } set { SetEventHandler("DropDown", value); } }
        public string CloseUp { get { return GetEventHandler("CloseUp"); } set { SetEventHandler("CloseUp", value); } }
    }

    /// <summary>Base of all editors: a value and client enabled/visible state.</summary>
    public abstract class ASPxEditBase : ASPxWebControl
    {
        protected ASPxEditBase() { }
        protected ASPxEditBase(HtmlTextWriterTag tag) : base(tag) { }

        [Bindable(true)]
        public abstract object Value { get; set; }

        public virtual bool ReadOnly
        {
            get { object o = ViewState["ReadOnly"]; return o != null && (bool)o; }
            set { ViewState["ReadOnly"] = value; }
        }
    }

    /// <summary>
    /// Base of the editors that post a value: post-data loading, ValueChanged, AutoPostBack,
    /// required-field validation through Page.Validate(group), invalid/disabled styles. A page's own
    /// validators (RequiredFieldValidator) read Value.
    /// </summary>
    [ValidationProperty("Value")]
    public abstract class ASPxEdit : ASPxEditBase, IPostBackDataHandler
    {
        private ValidationSettings _validationSettings;
        private EditClientSideEvents _clientSideEvents;
        private readonly AppearanceStyle _invalidStyle = new AppearanceStyle();
        private readonly AppearanceStyle _disabledStyle = new AppearanceStyle();
        private readonly AppearanceStyle _readOnlyStyle = new AppearanceStyle();
        private readonly AppearanceStyle _focusedStyle = new AppearanceStyle();
        private EditValidator _validator;
        private static readonly object EventValueChanged = new object();

        protected ASPxEdit() { }
        protected ASPxEdit(HtmlTextWriterTag tag) : base(tag) { }

        public ValidationSettings ValidationSettings { get { return _validationSettings ?? (_validationSettings = new ValidationSettings(() => ViewState, "VS.")); } }
        public EditClientSideEvents ClientSideEvents { get { return _clientSideEvents ?? (_clientSideEvents = new EditClientSideEvents(() => ViewState)); } }
        public AppearanceStyle InvalidStyle { get { return _invalidStyle; } }
        public AppearanceStyle DisabledStyle { get { return _disabledStyle; } }
        public AppearanceStyle ReadOnlyStyle { get { return _readOnlyStyle; } }
        public AppearanceStyle FocusedStyle { get { return _focusedStyle; } }

        public virtual bool AutoPostBack
        {
            get { object o = ViewState["AutoPostBack"]; return o != null && (bool)o; }
            set { ViewState["AutoPostBack"] = value; }
        }

        public bool IsValid { get; set; } = true;
        public string ErrorText { get; set; }
        public string NullText { get { return (string)ViewState["NullText"] ?? string.Empty; } set { ViewState["NullText"] = value; } }
        public virtual bool CausesValidation { get; set; }
        public short TabIndex2 { get; set; }

        public event EventHandler ValueChanged { add { Events.AddHandler(EventValueChanged, value); } remove { Events.RemoveHandler(EventValueChanged, value); } }

        protected virtual void OnValueChanged(EventArgs e)
        {
            var h = (EventHandler)Events[EventValueChanged];
            if (h != null) h(this, e);
        }

        protected override ClientSideEventsBase GetClientSideEventsBase() { return ClientSideEvents; }

        protected override string ClientTypeName { get { return "Edit"; } }

        protected override void AddClientConfig(IDictionary<string, object> config)
        {
            config["edit"] = true;
            config["group"] = ValidationSettings.ValidationGroup;
            config["required"] = ValidationSettings.RequiredField.IsRequired;
            config["enabled"] = IsClientEnabled;
            config["autoPostBack"] = AutoPostBack;
            if (!InvalidStyle.BackColor.IsEmpty) config["invalidColor"] = ColorTranslator.ToHtml(InvalidStyle.BackColor);
        }

        /// <summary>True when the value counts as empty for the required-field check.</summary>
        protected virtual bool IsValueEmpty()
        {
            var v = Value;
            return v == null || (v is string && ((string)v).Trim().Length == 0);
        }

        /// <summary>Runs the editor's own validation (required field, regular expression).</summary>
        public virtual void Validate()
        {
            IsValid = true;
            if (!Visible || !IsEnabled) return;
            if (ValidationSettings.RequiredField.IsRequired && IsValueEmpty())
            {
                IsValid = false;
                ErrorText = ValidationSettings.RequiredField.ErrorText;
                return;
            }
            var expr = ValidationSettings.RegularExpression.ValidationExpression;
            if (!string.IsNullOrEmpty(expr) && !IsValueEmpty()
                && !System.Text.RegularExpressions.Regex.IsMatch(Convert.ToString(Value, CultureInfo.CurrentCulture), "^(" + expr + ")$"))
            {
                IsValid = false;
                ErrorText = ValidationSettings.RegularExpression.ErrorText;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (Page != null)
            {
                _validator = new EditValidator(this);
                Page.Validators.Add(_validator);
            }
        }

        protected override void OnUnload(EventArgs e)
        {
            if (Page != null && _validator != null) Page.Validators.Remove(_validator);
            base.OnUnload(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null && IsClientEnabled && !ReadOnly) Page.RegisterRequiresPostBack(this);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (!IsValid) InvalidStyle.ApplyTo(this);
            else if (!IsClientEnabled) DisabledStyle.ApplyTo(this);
            base.AddAttributesToRender(writer);
        }

        /// <summary>Renders the attributes of the inner input element (name, disabled, onchange).</summary>
        protected void AddInputAttributes(HtmlTextWriter writer, string inputId)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, inputId);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (!IsClientEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            if (ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
            if (TabIndex != 0) writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString(CultureInfo.InvariantCulture));
            writer.AddAttribute("onchange", "dxShim.changed('" + ClientID + "')");
            // The stub shows the error only as the input's title and background colour and ignores
            // ErrorDisplayMode and Display; DevExpress draws an error image and text beside the
            // editor as ErrorDisplayMode chooses.
            if (!IsValid) writer.AddAttribute(HtmlTextWriterAttribute.Title, ErrorText ?? string.Empty);
            if (!IsValid && !InvalidStyle.BackColor.IsEmpty)
                writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(InvalidStyle.BackColor));
            else if (!IsClientEnabled && !DisabledStyle.BackColor.IsEmpty)
                writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(DisabledStyle.BackColor));
        }

        /// <summary>Takes a posted value; returns true when it changed the editor's value.</summary>
        protected abstract bool LoadPostedValue(string postedValue, System.Collections.Specialized.NameValueCollection postCollection);

        bool IPostBackDataHandler.LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            if (!IsClientEnabled || ReadOnly) return false;
            return LoadPostedValue(postCollection[postDataKey], postCollection);
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent() { RaisePostDataChangedEvent(); }

        protected virtual void RaisePostDataChangedEvent()
        {
            if (AutoPostBack && CausesValidation && Page != null) Page.Validate(ValidationSettings.ValidationGroup);
            OnValueChanged(EventArgs.Empty);
        }

        protected string PostBackScript { get { return AutoPostBack ? ClientScriptHelper.PostBack(this, string.Empty) : string.Empty; } }

        /// <summary>Puts the editor into Page.Validate(group): a System.Web validator bound to it.</summary>
        private sealed class EditValidator : BaseValidator
        {
            private readonly ASPxEdit _owner;
            public EditValidator(ASPxEdit owner) { _owner = owner; }
            public override string ValidationGroup { get { return _owner.ValidationSettings.ValidationGroup; } set { } }
            public override bool Visible { get { return _owner.Visible; } set { } }
            public override bool Enabled { get { return _owner.IsEnabled; } set { } }
            protected override bool ControlPropertiesValid() { return true; }
            protected override bool EvaluateIsValid()
            {
                _owner.Validate();
                ErrorMessage = _owner.ErrorText ?? string.Empty;
                return _owner.IsValid;
            }
        }
    }

    /// <summary>Base of the text editors: Text, DisplayFormatString, MaxLength.</summary>
    public abstract class ASPxTextEdit : ASPxEdit
    {
        private static readonly object EventTextChanged = new object();

        public virtual string Text
        {
            get { return (string)ViewState["Text"] ?? string.Empty; }
            set { ViewState["Text"] = value; }
        }

        public virtual string DisplayFormatString
        {
            get { return (string)ViewState["DisplayFormatString"] ?? string.Empty; }
            set { ViewState["DisplayFormatString"] = value; }
        }

        public virtual int MaxLength
        {
            get { object o = ViewState["MaxLength"]; return o == null ? 0 : (int)o; }
            set { ViewState["MaxLength"] = value; }
        }

        public HorizontalAlign HorizontalAlign { get; set; }
        public bool Native { get; set; }

        public event EventHandler TextChanged { add { Events.AddHandler(EventTextChanged, value); } remove { Events.RemoveHandler(EventTextChanged, value); } }

        protected virtual void OnTextChanged(EventArgs e)
        {
            var h = (EventHandler)Events[EventTextChanged];
            if (h != null) h(this, e);
        }

        protected override void RaisePostDataChangedEvent()
        {
            base.RaisePostDataChangedEvent();
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>The text put into the input (the display text of the value).</summary>
        protected virtual string GetInputText() { return Text; }

        protected override bool LoadPostedValue(string postedValue, System.Collections.Specialized.NameValueCollection postCollection)
        {
            if (postedValue == null) return false;
            var old = GetInputText();
            if (string.Equals(old, postedValue, StringComparison.Ordinal)) return false;
            SetPostedText(postedValue);
            return true;
        }

        protected virtual void SetPostedText(string text) { Text = text; }

        protected void RenderInput(HtmlTextWriter writer, string type)
        {
            AddInputAttributes(writer, ClientID + "_I");
            writer.AddAttribute(HtmlTextWriterAttribute.Type, type);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, GetInputText());
            if (MaxLength > 0) writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, MaxLength.ToString(CultureInfo.InvariantCulture));
            if (!string.IsNullOrEmpty(NullText)) writer.AddAttribute("placeholder", NullText);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            if (HorizontalAlign != HorizontalAlign.NotSet) writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, HorizontalAlign.ToString().ToLowerInvariant());
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Span; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, ClientVisible ? "inline-block" : "none");
        }
    }

    public abstract class ASPxTextBoxBase : ASPxTextEdit
    {
        private MaskSettings _maskSettings;
        public MaskSettings MaskSettings { get { return _maskSettings ?? (_maskSettings = new MaskSettings(() => ViewState, "MS.")); } }
        public bool Password { get { object o = ViewState["Password"]; return o != null && (bool)o; } set { ViewState["Password"] = value; } }
    }

    /// <summary>Single-line text editor. Value is the text (without mask literals), or null when empty.</summary>
    public class ASPxTextBox : ASPxTextBoxBase
    {
        public override object Value
        {
            get
            {
                var text = Text;
                if (string.IsNullOrEmpty(text)) return null;
                return MaskSettings.Unmask(text);
            }
            set { Text = value == null ? string.Empty : MaskSettings.Apply(Convert.ToString(value, CultureInfo.CurrentCulture)); }
        }

        protected override string ClientTypeName { get { return "TextBox"; } }

        protected override void RenderContents(HtmlTextWriter writer) { RenderInput(writer, Password ? "password" : "text"); }
    }

    /// <summary>Drop-down editor base (only used by name in the callers).</summary>
    public class ASPxDropDownEdit : ASPxTextBox { }

    /// <summary>Button editor base (text box with buttons).</summary>
    public class ASPxButtonEdit : ASPxTextBox { }

    /// <summary>Token editor: Value is the text of the tokens joined by the separator.</summary>
    public class ASPxTokenBox : ASPxTextBox
    {
        public string ValueSeparator { get; set; } = ",";
        /// <summary>
        /// The stub renders all tokens in one plain text input, and Tokens only splits Text on
        /// ValueSeparator; DevExpress shows each token as a separate item.
        /// </summary>
        public IList<string> Tokens
        {
            get { return Text.Split(new[] { ValueSeparator }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).ToList(); }
            set { Text = value == null ? string.Empty : string.Join(ValueSeparator, value); }
        }
    }

    /// <summary>Multi-line text editor. Value is the text, or null when empty.</summary>
    public class ASPxMemo : ASPxTextEdit
    {
        public int Rows { get { object o = ViewState["Rows"]; return o == null ? 4 : (int)o; } set { ViewState["Rows"] = value; } }
        public int Columns { get { object o = ViewState["Columns"]; return o == null ? 0 : (int)o; } set { ViewState["Columns"] = value; } }

        public override object Value
        {
            get { var t = Text; return string.IsNullOrEmpty(t) ? null : t; }
            set { Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        protected override string ClientTypeName { get { return "Memo"; } }

        protected override bool LoadPostedValue(string postedValue, System.Collections.Specialized.NameValueCollection postCollection)
        {
            // Browsers post CRLF line breaks; compare on normalised text.
            if (postedValue == null) return false;
            var posted = postedValue.Replace("\r\n", "\n");
            if (posted == Text.Replace("\r\n", "\n")) return false;
            Text = posted;
            return true;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            AddInputAttributes(writer, ClientID + "_I");
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, Rows.ToString(CultureInfo.InvariantCulture));
            if (Columns > 0) writer.AddAttribute(HtmlTextWriterAttribute.Cols, Columns.ToString(CultureInfo.InvariantCulture));
            if (MaxLength > 0) writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, MaxLength.ToString(CultureInfo.InvariantCulture));
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            if (!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
            writer.WriteEncodedText(Text);
            writer.RenderEndTag();
        }
    }

    /// <summary>Numeric editor. Value is a decimal, or null when empty.</summary>
    public class ASPxSpinEdit : ASPxTextBoxBase
    {
        /// <summary>
        /// SpinButtons, Increment, LargeIncrement and AllowMouseWheel are never read in this stub,
        /// which renders only a text input; DevExpress draws spin buttons that step the number by
        /// Increment.
        /// </summary>
        private readonly SpinButtons _spinButtons = new SpinButtons();

        public SpinButtons SpinButtons { get { return _spinButtons; } }
        public decimal MinValue { get { object o = ViewState["MinValue"]; return o == null ? 0m : (decimal)o; } set { ViewState["MinValue"] = value; } }
        public decimal MaxValue { get { object o = ViewState["MaxValue"]; return o == null ? 0m : (decimal)o; } set { ViewState["MaxValue"] = value; } }
        public int DecimalPlaces { get { object o = ViewState["DecimalPlaces"]; return o == null ? 0 : (int)o; } set { ViewState["DecimalPlaces"] = value; } }
        public SpinEditNumberType NumberType { get { object o = ViewState["NumberType"]; return o == null ? SpinEditNumberType.Float : (SpinEditNumberType)o; } set { ViewState["NumberType"] = value; } }
        public decimal Increment { get; set; } = 1m;
        public decimal LargeIncrement { get; set; } = 10m;
        public bool AllowNull { get; set; } = true;
        public bool AllowMouseWheel { get; set; } = true;

        private decimal? StoredNumber
        {
            get { return (decimal?)ViewState["Number"]; }
            set { ViewState["Number"] = value; }
        }

        public decimal Number { get { return StoredNumber ?? 0m; } set { Value = value; } }

        public override object Value
        {
            get
            {
                var n = StoredNumber;
                if (n == null) return AllowNull ? null : (object)0m;
                return n.Value;
            }
            set
            {
                if (value == null || (value is string && ((string)value).Trim().Length == 0)) { StoredNumber = null; return; }
                decimal d;
                if (value is string) { if (!TryParse((string)value, out d)) { StoredNumber = null; return; } }
                else d = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                StoredNumber = Clamp(d);
            }
        }

        public override string Text
        {
            get { var n = StoredNumber; return n == null ? string.Empty : FormatNumber(n.Value, false); }
            set { Value = value; }
        }

        private decimal Clamp(decimal d)
        {
            if (NumberType == SpinEditNumberType.Integer) d = decimal.Round(d, 0);
            else if (DecimalPlaces > 0) d = decimal.Round(d, DecimalPlaces);
            if (MaxValue > MinValue)
            {
                if (d < MinValue) d = MinValue;
                if (d > MaxValue) d = MaxValue;
            }
            return d;
        }

        private static bool TryParse(string s, out decimal d)
        {
            s = s.Trim();
            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out d)
                || decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d);
        }

        private string FormatNumber(decimal n, bool display)
        {
            if (display && !string.IsNullOrEmpty(DisplayFormatString)) return DataItemHelper.Format(n, DisplayFormatString);
            if (NumberType == SpinEditNumberType.Integer) return decimal.Round(n, 0).ToString("0", CultureInfo.CurrentCulture);
            if (DecimalPlaces > 0) return n.ToString("F" + DecimalPlaces.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
            return n.ToString(CultureInfo.CurrentCulture);
        }

        protected override string GetInputText() { return Text; }

        protected override void SetPostedText(string text) { Value = text; }

        protected override string ClientTypeName { get { return "SpinEdit"; } }

        protected override void RenderContents(HtmlTextWriter writer) { RenderInput(writer, "text"); }
    }

    public class DateEditProperties
    {
        public bool UseMaskBehavior { get; set; }
        public string DisplayFormatString { get; set; }
        public string EditFormatString { get; set; }
        public AppearanceStyle InvalidStyle { get; } = new AppearanceStyle();
        public ValidationSettings ValidationSettings { get; } = new ValidationSettings();
    }

    /// <summary>Date editor. Value is a DateTime, or null when empty; Date is DateTime.MinValue when empty.</summary>
    public class ASPxDateEdit : ASPxTextEdit
    {
        /// <summary>
        /// The date editor here renders only a text input, so DropDownButton and Properties have no
        /// effect; DevExpress opens a calendar from the drop-down button.
        /// </summary>
        private readonly DropDownButton _dropDownButton = new DropDownButton();
        private readonly DateEditProperties _properties = new DateEditProperties();
        private static readonly object EventDateChanged = new object();

        public DropDownButton DropDownButton { get { return _dropDownButton; } }
        public DateEditProperties Properties { get { return _properties; } }

        public virtual string EditFormatString
        {
            get { return (string)ViewState["EditFormatString"] ?? string.Empty; }
            set { ViewState["EditFormatString"] = value; }
        }

        public DateTime MinDate { get { object o = ViewState["MinDate"]; return o == null ? DateTime.MinValue : (DateTime)o; } set { ViewState["MinDate"] = value; } }
        public DateTime MaxDate { get { object o = ViewState["MaxDate"]; return o == null ? DateTime.MinValue : (DateTime)o; } set { ViewState["MaxDate"] = value; } }
        public bool AllowNull { get; set; } = true;
        public bool UseMaskBehavior { get { return _properties.UseMaskBehavior; } set { _properties.UseMaskBehavior = value; } }

        private DateTime? StoredDate { get { return (DateTime?)ViewState["Date"]; } set { ViewState["Date"] = value; } }

        public DateTime Date
        {
            get { return StoredDate ?? DateTime.MinValue; }
            set { StoredDate = value == DateTime.MinValue ? (DateTime?)null : value; }
        }

        public override object Value
        {
            get { return StoredDate; }
            set
            {
                if (value == null || (value is string && ((string)value).Trim().Length == 0)) { StoredDate = null; return; }
                if (value is DateTime) { Date = (DateTime)value; return; }
                DateTime d;
                StoredDate = TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), out d) ? d : (DateTime?)null;
            }
        }

        public override string Text
        {
            get { var d = StoredDate; return d == null ? string.Empty : FormatDate(d.Value); }
            set { Value = value; }
        }

        public event EventHandler DateChanged { add { Events.AddHandler(EventDateChanged, value); } remove { Events.RemoveHandler(EventDateChanged, value); } }

        protected string EffectiveEditFormat
        {
            get
            {
                var f = EditFormatString;
                if (string.IsNullOrEmpty(f)) f = DisplayFormatString;
                if (string.IsNullOrEmpty(f)) f = "d";
                return f;
            }
        }

        protected virtual string FormatDate(DateTime d) { return DataItemHelper.Format(d, EffectiveEditFormat); }

        protected bool TryParse(string text, out DateTime d)
        {
            text = (text ?? string.Empty).Trim();
            var format = EffectiveEditFormat.Replace("{0:", string.Empty).Replace("}", string.Empty);
            return DateTime.TryParseExact(text, format, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d);
        }

        protected override string GetInputText() { return Text; }

        protected override void SetPostedText(string text)
        {
            DateTime d;
            if (string.IsNullOrWhiteSpace(text)) { StoredDate = null; return; }
            if (TryParse(text, out d))
            {
                if (MinDate != DateTime.MinValue && d < MinDate) d = MinDate;
                if (MaxDate != DateTime.MinValue && d > MaxDate) d = MaxDate;
                StoredDate = d;
            }
            else
            {
                StoredDate = null;
                IsValid = false;
                ErrorText = "Data inválida.";
            }
        }

        protected override void RaisePostDataChangedEvent()
        {
            base.RaisePostDataChangedEvent();
            var h = (EventHandler)Events[EventDateChanged];
            if (h != null) h(this, EventArgs.Empty);
        }

        protected override string ClientTypeName { get { return "DateEdit"; } }

        protected override void AddClientConfig(IDictionary<string, object> config)
        {
            base.AddClientConfig(config);
            config["dateFormat"] = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }

        protected override void RenderContents(HtmlTextWriter writer) { RenderInput(writer, "text"); }
    }

    /// <summary>Time editor. Value is a DateTime (date part 0001-01-01), or null when empty.</summary>
    public class ASPxTimeEdit : ASPxDateEdit
    {
        /// <summary>
        /// SpinButtons and AllowMouseWheel are not used by the time editor in this stub; DevExpress
        /// renders spin buttons that step the time.
        /// </summary>
        private readonly SpinButtons _spinButtons = new SpinButtons();
        public SpinButtons SpinButtons { get { return _spinButtons; } }
        public bool AllowMouseWheel { get; set; } = true;

        public DateTime DateTime { get { return Date; } set { Date = value; } }

        protected override string FormatDate(DateTime d)
        {
            var f = EffectiveEditFormat;
            return DataItemHelper.Format(d, f == "d" ? "HH:mm" : f);
        }

        protected override void SetPostedText(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) { Value = null; return; }
            TimeSpan t;
            if (TimeSpan.TryParse(text.Trim(), CultureInfo.InvariantCulture, out t) && t < TimeSpan.FromDays(1)) ViewState["Date"] = (DateTime?)DateTime.MinValue.Add(t);
            else base.SetPostedText(text);
        }

        public override object Value
        {
            get { return base.Value; }
            set
            {
                if (value is TimeSpan) { ViewState["Date"] = (DateTime?)DateTime.MinValue.Add((TimeSpan)value); return; }
                base.Value = value;
            }
        }

        protected override string ClientTypeName { get { return "TimeEdit"; } }
    }

    /// <summary>Arguments of ASPxCalendar.DayCellPrepared: the day and its real TableCell.</summary>
    public class CalendarDayCellPreparedEventArgs : EventArgs
    {
        public CalendarDayCellPreparedEventArgs(DateTime date, TableCell cell, bool isSelected, bool isOtherMonthDay, bool isWeekend)
        {
            Date = date; Cell = cell; IsSelected = isSelected; IsOtherMonthDay = isOtherMonthDay; IsWeekend = isWeekend;
        }
        public DateTime Date { get; private set; }
        public TableCell Cell { get; private set; }
        public bool IsSelected { get; private set; }
        public bool IsOtherMonthDay { get; private set; }
        public bool IsWeekend { get; private set; }
    }

    public delegate void CalendarDayCellPreparedEventHandler(object sender, CalendarDayCellPreparedEventArgs e);

    /// <summary>
    /// Month calendar. Days and the month navigation post back; SelectedDate/Value hold the chosen
    /// day; DayCellPrepared lets the page colour each day's TableCell.
    /// </summary>
    public class ASPxCalendar : ASPxEdit, IPostBackEventHandler
    {
        private static readonly object EventDayCellPrepared = new object();
        private static readonly object EventSelectionChanged = new object();
        private static readonly object EventVisibleMonthChanged = new object();

        public DateTime SelectedDate
        {
            get { object o = ViewState["SelectedDate"]; return o == null ? DateTime.MinValue : (DateTime)o; }
            set { ViewState["SelectedDate"] = value; }
        }

        public DateTime VisibleDate
        {
            get { object o = ViewState["VisibleDate"]; return o == null ? (SelectedDate != DateTime.MinValue ? SelectedDate : DateTime.Today) : (DateTime)o; }
            set { ViewState["VisibleDate"] = value; }
        }

        /// <summary>
        /// RenderContents ignores these five properties and always draws one month of six weeks;
        /// DevExpress renders Columns × Rows months and can add week numbers and Today and Clear
        /// buttons.
        /// </summary>
        public bool ShowClearButton { get; set; }
        public bool ShowTodayButton { get; set; }
        public bool ShowWeekNumbers { get; set; }
        public int Columns { get; set; } = 1;
        public int Rows { get; set; } = 1;

        public override object Value
        {
            get { var d = SelectedDate; return d == DateTime.MinValue ? (object)null : d; }
            set { SelectedDate = value == null ? DateTime.MinValue : Convert.ToDateTime(value, CultureInfo.CurrentCulture); }
        }

        public event CalendarDayCellPreparedEventHandler DayCellPrepared { add { Events.AddHandler(EventDayCellPrepared, value); } remove { Events.RemoveHandler(EventDayCellPrepared, value); } }
        public event EventHandler SelectionChanged { add { Events.AddHandler(EventSelectionChanged, value); } remove { Events.RemoveHandler(EventSelectionChanged, value); } }
        public event EventHandler VisibleMonthChanged { add { Events.AddHandler(EventVisibleMonthChanged, value); } remove { Events.RemoveHandler(EventVisibleMonthChanged, value); } }

        protected override string ClientTypeName { get { return "Calendar"; } }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override bool LoadPostedValue(string postedValue, System.Collections.Specialized.NameValueCollection postCollection) { return false; }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            if (string.IsNullOrEmpty(eventArgument) || !IsClientEnabled) return;
            var parts = eventArgument.Split('|');
            DateTime d;
            if (parts.Length != 2 || !DateTime.TryParseExact(parts[1], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return;
            if (parts[0] == "NAV")
            {
                VisibleDate = d;
                var h = (EventHandler)Events[EventVisibleMonthChanged];
                if (h != null) h(this, EventArgs.Empty);
            }
            else if (parts[0] == "SEL")
            {
                bool changed = SelectedDate != d;
                SelectedDate = d;
                VisibleDate = d;
                if (changed)
                {
                    var h = (EventHandler)Events[EventSelectionChanged];
                    if (h != null) h(this, EventArgs.Empty);
                    OnValueChanged(EventArgs.Empty);
                }
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var visible = VisibleDate;
            var first = new DateTime(visible.Year, visible.Month, 1);
            var culture = CultureInfo.CurrentCulture;
            var table = new Table { CellSpacing = 0, CellPadding = 2, CssClass = "dxeCalendar" };
            table.Style["width"] = "100%";
            table.Style["border-collapse"] = "collapse";

            var header = new TableRow();
            header.Cells.Add(NavCell("«", first.AddMonths(-1)));
            var title = new TableCell { ColumnSpan = 5, HorizontalAlign = HorizontalAlign.Center, Text = HttpUtility.HtmlEncode(first.ToString("MMMM yyyy", culture)) };
            title.Font.Bold = true;
            header.Cells.Add(title);
            header.Cells.Add(NavCell("»", first.AddMonths(1)));
            table.Rows.Add(header);

            var names = new TableRow();
            var firstDay = (int)culture.DateTimeFormat.FirstDayOfWeek;
            for (int i = 0; i < 7; i++)
                names.Cells.Add(new TableCell { HorizontalAlign = HorizontalAlign.Center, Text = HttpUtility.HtmlEncode(culture.DateTimeFormat.AbbreviatedDayNames[(firstDay + i) % 7]) });
            table.Rows.Add(names);

            int offset = ((int)first.DayOfWeek - firstDay + 7) % 7;
            var day = first.AddDays(-offset);
            var handler = (CalendarDayCellPreparedEventHandler)Events[EventDayCellPrepared];
            for (int week = 0; week < 6; week++)
            {
                var row = new TableRow();
                for (int i = 0; i < 7; i++, day = day.AddDays(1))
                {
                    bool other = day.Month != first.Month;
                    bool selected = day == SelectedDate.Date;
                    bool weekend = day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday;
                    var cell = new TableCell { HorizontalAlign = HorizontalAlign.Center };
                    cell.Attributes["data-date"] = day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    if (other) cell.ForeColor = Color.Gray;
                    if (selected) { cell.BackColor = Color.FromArgb(0xA0, 0xC0, 0xE8); cell.Font.Bold = true; }
                    var text = day.Day.ToString(CultureInfo.InvariantCulture);
                    // Each day link and navigation link posts back here, whatever AutoPostBack
                    // says; DevExpress selects days and changes months in the browser.
                    cell.Text = IsClientEnabled
                        ? "<a href=\"javascript:void(0)\" onclick=\"" + HttpUtility.HtmlAttributeEncode(ClientScriptHelper.PostBack(this, "SEL|" + day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))) + ";return false;\" style=\"color:inherit;text-decoration:none\">" + text + "</a>"
                        : text;
                    if (handler != null) handler(this, new CalendarDayCellPreparedEventArgs(day, cell, selected, other, weekend));
                    row.Cells.Add(cell);
                }
                table.Rows.Add(row);
            }
            table.RenderControl(writer);
        }

        private TableCell NavCell(string text, DateTime target)
        {
            var cell = new TableCell { HorizontalAlign = HorizontalAlign.Center };
            cell.Text = IsClientEnabled
                ? "<a href=\"javascript:void(0)\" onclick=\"" + HttpUtility.HtmlAttributeEncode(ClientScriptHelper.PostBack(this, "NAV|" + target.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))) + ";return false;\">" + text + "</a>"
                : text;
            return cell;
        }
    }

    /// <summary>Check box. Value is the Checked state (bool).</summary>
    public class ASPxCheckBox : ASPxEdit
    {
        private static readonly object EventCheckedChanged = new object();

        public bool Checked
        {
            get { object o = ViewState["Checked"]; return o != null && (bool)o; }
            set { ViewState["Checked"] = value; }
        }

        public string Text { get { return (string)ViewState["Text"] ?? string.Empty; } set { ViewState["Text"] = value; } }
        public TextAlign TextAlign { get; set; } = TextAlign.Right;
        /// <summary>
        /// AllowGrayed has no effect in this stub, where Checked and Value are only true or false;
        /// DevExpress adds an indeterminate third state when it is set.
        /// </summary>
        public bool AllowGrayed { get; set; }

        public override object Value
        {
            get { return Checked; }
            set { Checked = value != null && (value is bool ? (bool)value : Convert.ToBoolean(value, CultureInfo.InvariantCulture)); }
        }

        protected override bool IsValueEmpty() { return !Checked; }

        public event EventHandler CheckedChanged { add { Events.AddHandler(EventCheckedChanged, value); } remove { Events.RemoveHandler(EventCheckedChanged, value); } }

        protected virtual string InputType { get { return "checkbox"; } }
        protected override string ClientTypeName { get { return "CheckBox"; } }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Span; } }

        protected override bool LoadPostedValue(string postedValue, System.Collections.Specialized.NameValueCollection postCollection)
        {
            // The hidden companion input carries "C"/"U", so an unchecked box is posted too.
            if (postedValue == null) return false;
            bool value = postedValue == "C";
            if (value == Checked) return false;
            Checked = value;
            return true;
        }

        protected override void RaisePostDataChangedEvent()
        {
            base.RaisePostDataChangedEvent();
            var h = (EventHandler)Events[EventCheckedChanged];
            if (h != null) h(this, EventArgs.Empty);
        }

        protected virtual string GroupName { get { return null; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_S");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Checked ? "C" : "U");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

            if (TextAlign == TextAlign.Left && Text.Length > 0) RenderLabel(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_I");
            writer.AddAttribute(HtmlTextWriterAttribute.Type, InputType);
            if (GroupName != null) writer.AddAttribute(HtmlTextWriterAttribute.Name, GroupName);
            if (Checked) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            if (!IsClientEnabled || ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "dxShim.checkClicked('" + ClientID + "')");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            if (TextAlign != TextAlign.Left && Text.Length > 0) RenderLabel(writer);
        }

        private void RenderLabel(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.For, ClientID + "_I");
            writer.RenderBeginTag(HtmlTextWriterTag.Label);
            writer.WriteEncodedText(Text);
            writer.RenderEndTag();
        }
    }

    /// <summary>Radio button; buttons with the same GroupName exclude each other on the client.</summary>
    public class ASPxRadioButton : ASPxCheckBox
    {
        public new string GroupName { get { return (string)ViewState["GroupName"] ?? string.Empty; } set { ViewState["GroupName"] = value; } }
        protected override string InputType { get { return "radio"; } }
        protected override string ClientTypeName { get { return "RadioButton"; } }
        protected override void AddClientConfig(IDictionary<string, object> config)
        {
            base.AddClientConfig(config);
            config["radioGroup"] = GroupName;
        }
    }

    /// <summary>
    /// Button (System.Web Button underneath): posts back and raises Click unless AutoPostBack is
    /// false or the client Click handler sets e.processOnServer = false; can show an image.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ASPxButton : System.Web.UI.WebControls.Button
    {
        private ClientSideEvents _clientSideEvents;
        private readonly ImageProperties _image = new ImageProperties();
        private readonly Border _border = new Border();
        private readonly Paddings _focusRectPaddings = new Paddings();
        private readonly Paddings _paddings = new Paddings();

        public ASPxButton() { }

        public string ClientInstanceName { get { return (string)ViewState["ClientInstanceName"] ?? string.Empty; } set { ViewState["ClientInstanceName"] = value; } }
        public bool ClientEnabled { get { object o = ViewState["ClientEnabled"]; return o == null || (bool)o; } set { ViewState["ClientEnabled"] = value; } }
        public bool ClientVisible { get { object o = ViewState["ClientVisible"]; return o == null || (bool)o; } set { ViewState["ClientVisible"] = value; } }
        public bool AutoPostBack { get { object o = ViewState["AutoPostBack"]; return o == null || (bool)o; } set { ViewState["AutoPostBack"] = value; } }
        public ClientSideEvents ClientSideEvents { get { return _clientSideEvents ?? (_clientSideEvents = new ClientSideEvents(() => ViewState)); } }
        public ImageProperties Image { get { return _image; } }
        public string ImageUrl { get { return (string)ViewState["ImageUrl"] ?? _image.Url ?? string.Empty; } set { ViewState["ImageUrl"] = value; } }
        public Border Border { get { return _border; } }
        public Paddings FocusRectPaddings { get { return _focusRectPaddings; } }
        public Paddings Paddings { get { return _paddings; } }
        public string Cursor { get; set; }
        /// <summary>
        /// EnableDefaultAppearance, UseSubmitBehavior2, Wrap, GroupName, Checked and
        /// FocusRectPaddings are never read in this stub; in DevExpress, GroupName and Checked make
        /// the button a toggle.
        /// </summary>
        public bool EnableDefaultAppearance { get; set; } = true;
        public bool UseSubmitBehavior2 { get; set; } = true;
        public bool Wrap { get; set; }
        public string GroupName { get; set; }
        public bool Checked { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ClientScriptHelper.RegisterClientObject(this, "Button", ClientInstanceName, ClientSideEvents, cfg =>
            {
                cfg["enabled"] = IsEnabled && ClientEnabled;
                cfg["autoPostBack"] = AutoPostBack;
            });
        }

        protected override void Render(HtmlTextWriter writer)
        {
            _border.AddTo(Style);
            _paddings.AddTo(Style);
            if (!string.IsNullOrEmpty(Cursor)) Style["cursor"] = Cursor;
            if (!ClientVisible) Style["display"] = "none";
            if (Page != null) Page.VerifyRenderingInServerForm(this);

            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            if (!IsEnabled || !ClientEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            if (!string.IsNullOrEmpty(CssClass)) writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            if (!string.IsNullOrEmpty(ToolTip)) writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
            if (TabIndex != 0) writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString(CultureInfo.InvariantCulture));
            foreach (string key in Style.Keys) writer.AddStyleAttribute(key, Style[key]);
            if (!BackColor.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(BackColor));
            if (!ForeColor.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Color, ColorTranslator.ToHtml(ForeColor));
            if (!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString(CultureInfo.InvariantCulture));
            if (!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString(CultureInfo.InvariantCulture));

            // Page-added onclick (for example "return confirm(...)") runs first and may stop the click.
            string user = Attributes["onclick"];
            string postBack = GetPostBackScript();
            string click = "return dxShim.buttonClick('" + ClientID + "'," + ClientScriptHelper.JsString(postBack) + ");";
            if (!string.IsNullOrEmpty(user))
                click = "if((function(){" + user + "}).call(this)===false)return false;" + click;
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, click);
            foreach (string key in Attributes.Keys)
                if (!string.Equals(key, "onclick", StringComparison.OrdinalIgnoreCase) && !string.Equals(key, "value", StringComparison.OrdinalIgnoreCase))
                    writer.AddAttribute(key, Attributes[key]);
            writer.RenderBeginTag(HtmlTextWriterTag.Button);
            var url = ImageUrl;
            if (!string.IsNullOrEmpty(url))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(url));
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, Text ?? string.Empty);
                writer.AddStyleAttribute("vertical-align", "middle");
                writer.AddStyleAttribute("border", "0");
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
                if (!string.IsNullOrEmpty(Text)) writer.Write("&nbsp;");
            }
            writer.WriteEncodedText(Text ?? string.Empty);
            writer.RenderEndTag();
        }

        /// <summary>The script that submits the button (validation included when it causes validation).</summary>
        private string GetPostBackScript()
        {
            if (Page == null) return string.Empty;
            var options = new PostBackOptions(this, string.Empty);
            if (CausesValidation && Page.GetValidators(ValidationGroup).Count > 0)
            {
                options.PerformValidation = true;
                options.ValidationGroup = ValidationGroup;
            }
            if (!string.IsNullOrEmpty(PostBackUrl)) options.ActionUrl = HttpUtility.UrlPathEncode(ResolveClientUrl(PostBackUrl));
            options.ClientSubmit = true;
            return Page.ClientScript.GetPostBackEventReference(options, false);
        }
    }

    /// <summary>Image (System.Web Image underneath) with an empty-image fallback and a client Click.</summary>
    public class ASPxImage : System.Web.UI.WebControls.Image
    {
        private ClientSideEvents _clientSideEvents;
        private readonly ImageProperties _emptyImage = new ImageProperties();

        public string ClientInstanceName { get { return (string)ViewState["ClientInstanceName"] ?? string.Empty; } set { ViewState["ClientInstanceName"] = value; } }
        public ClientSideEvents ClientSideEvents { get { return _clientSideEvents ?? (_clientSideEvents = new ClientSideEvents(() => ViewState)); } }
        public ImageProperties EmptyImage { get { return _emptyImage; } }
        public string Cursor { get; set; }
        /// <summary>
        /// LoadingImageUrl, ShowLoadingImage and IsPng are never read in this stub; DevExpress can
        /// show a loading image while the real one loads.
        /// </summary>
        public string LoadingImageUrl { get; set; }
        public bool ShowLoadingImage { get; set; }
        public bool IsPng { get; set; }

        protected virtual string GetImageSource()
        {
            var url = ImageUrl;
            if (string.IsNullOrEmpty(url)) url = _emptyImage.Url;
            return string.IsNullOrEmpty(url) ? string.Empty : ResolveClientUrl(url);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ClientScriptHelper.RegisterClientObject(this, "Image", ClientInstanceName, ClientSideEvents, null);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(Cursor)) Style["cursor"] = Cursor;
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            var src = GetImageSource();
            if (!string.IsNullOrEmpty(src)) writer.AddAttribute(HtmlTextWriterAttribute.Src, src);
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, AlternateText ?? string.Empty);
            if (!string.IsNullOrEmpty(ToolTip)) writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
            if (!string.IsNullOrEmpty(CssClass)) writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            if (ImageAlign != ImageAlign.NotSet) writer.AddAttribute(HtmlTextWriterAttribute.Align, ImageAlign.ToString().ToLowerInvariant());
            if (!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString(CultureInfo.InvariantCulture));
            if (!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString(CultureInfo.InvariantCulture));
            foreach (string key in Style.Keys) writer.AddStyleAttribute(key, Style[key]);
            if (!string.IsNullOrEmpty(ClientSideEvents.Click)) writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "dxShim.raise('" + ClientID + "','Click',{})");
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }
    }

    /// <summary>Image shown from bytes (written as a data: URI); ContentBytes can live in ViewState.</summary>
    public class ASPxBinaryImage : ASPxImage
    {
        private byte[] _content;

        public bool StoreContentBytesInViewState { get; set; }

        public byte[] ContentBytes
        {
            get { return StoreContentBytesInViewState ? (byte[])ViewState["ContentBytes"] : _content; }
            set { if (StoreContentBytesInViewState) ViewState["ContentBytes"] = value; else _content = value; }
        }

        public object Value { get { return ContentBytes; } set { ContentBytes = value as byte[]; } }

        protected override string GetImageSource()
        {
            var bytes = ContentBytes;
            if (bytes == null || bytes.Length == 0) return base.GetImageSource();
            return "data:" + SniffType(bytes) + ";base64," + Convert.ToBase64String(bytes);
        }

        private static string SniffType(byte[] b)
        {
            if (b.Length > 3 && b[0] == 0x89 && b[1] == 0x50) return "image/png";
            if (b.Length > 2 && b[0] == 0xFF && b[1] == 0xD8) return "image/jpeg";
            if (b.Length > 3 && b[0] == 0x47 && b[1] == 0x49) return "image/gif";
            if (b.Length > 2 && b[0] == 0x42 && b[1] == 0x4D) return "image/bmp";
            return "application/octet-stream";
        }
    }

    /// <summary>Progress bar (client-driven; Position is rendered as a filled bar).</summary>
    public class ASPxProgressBar : ASPxWebControl
    {
        public decimal Position { get { object o = ViewState["Position"]; return o == null ? 0m : (decimal)o; } set { ViewState["Position"] = value; } }
        public decimal Minimum { get; set; }
        public decimal Maximum { get; set; } = 100m;
        public bool ShowPosition { get; set; } = true;
        /// <summary>
        /// DisplayFormatString is ignored here, and the text is always the whole percent;
        /// DevExpress formats the shown position with DisplayFormatString.
        /// </summary>
        public string DisplayFormatString { get; set; }

        protected override string ClientTypeName { get { return "ProgressBar"; } }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            decimal range = Maximum - Minimum;
            decimal percent = range <= 0 ? 0 : Math.Max(0, Math.Min(100, (Position - Minimum) * 100 / range));
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_B");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, percent.ToString("0.##", CultureInfo.InvariantCulture) + "%");
            writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "#5b9bd5");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "1em");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
            if (ShowPosition)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_T");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.Write(percent.ToString("0", CultureInfo.InvariantCulture) + "%");
                writer.RenderEndTag();
            }
        }
    }

    /// <summary>Label (System.Web Label underneath) with a client instance name.</summary>
    public class ASPxLabel : System.Web.UI.WebControls.Label
    {
        /// <summary>
        /// No client object is registered for this name in this stub, unlike DevExpress, where
        /// ClientInstanceName gives a client-side object for the label.
        /// </summary>
        public string ClientInstanceName { get; set; }
        public bool EncodeHtml { get; set; } = true;
        public override string Text { get { return base.Text; } set { base.Text = value; } }
        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (EncodeHtml && !HasControls()) writer.WriteEncodedText(Text);
            else base.RenderContents(writer);
        }
    }

    /// <summary>Hyperlink (System.Web HyperLink underneath).</summary>
    public class ASPxHyperLink : System.Web.UI.WebControls.HyperLink
    {
        /// <summary>
        /// No client object is registered for this name in this stub, unlike DevExpress, where
        /// ClientInstanceName gives a client-side object for the hyperlink.
        /// </summary>
        public string ClientInstanceName { get; set; }
    }

    /// <summary>Converts between a type name ("Int32", "System.Int32") and a Type for ValueType properties.</summary>
    public class ListEditValueTypeTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) { return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType); }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) { return destinationType == typeof(string) || base.CanConvertTo(context, destinationType); }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var s = value as string;
            if (s == null) return base.ConvertFrom(context, culture, value);
            if (s.Length == 0) return null;
            return Type.GetType(s, false, true) ?? Type.GetType("System." + s, false, true) ?? typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string)) return value is Type ? ((Type)value).FullName : string.Empty;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
