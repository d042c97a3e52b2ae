/*
 * Parses pipe-separated settings strings and "name=value" attribute strings, creates controls with
 * an ID and attributes, and wraps data-binding evaluation. GetWidth and GetField read one position
 * of a string such as "100|200", and ConfigWidth spreads those widths over a group of controls.
 * The Eval overloads turn any binding failure into null or an empty string instead of an
 * exception.
 */
using System;
using System.Web;
using System.Linq;
using System.Web.UI;
using System.Web.Hosting;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Globalization;

namespace Pridemex.NewFramework.Web
{
    public static class ControlHelper 
    {
        public const String SeparatorProperties = "|";
        public const String SeparatorAttributes = "=";

        #region Hidden Methods
        /// <summary>
        /// A single value such as "300" goes to principal; several values such as "100|200" are
        /// assigned by position, index 0 to sequence[0] and index 1 to sequence[1]. Afterwards each
        /// sequence control whose width is zero or less, including one still at Unit.Empty, is
        /// hidden.
        /// </summary>
        public static void ConfigWidth(String value, WebControl principal, params WebControl[] sequence)
        {
            var properties = value.SplitWith(SeparatorProperties);
            if (properties.Count() == 1)
            {
                principal.Width = ControlHelper.GetWidth(value, 0);
            }
            else
            {
                for (var index = 0; index < properties.Count(); index = index + 1)
                {
                    sequence[index].Width = ControlHelper.GetWidth(value, index);
                }
            }
            foreach (var control in sequence)
            {
                if (control.Width.Value <= 0)
                {
                    control.Visible = false;
                }
            }
        }
        public static Unit GetWidth(this String value, Int32 index)
        {
            return ControlHelper.GetWidth(value, index, Unit.Empty);
        }
        /// <summary>
        /// Example: ("100|50%", 1, Unit.Empty) picks "50%" and parses it as a percentage; an empty
        /// value or an index past the last field returns defaultValue unchanged.
        /// </summary>
        public static Unit GetWidth(String value, Int32 index, Unit defaultValue)
        {
            Unit width = defaultValue;
            if (value.IsNotEmpty())
            {
                var properties = value.SplitWith(SeparatorProperties);
                if (properties.HasIndex(index))
                {
                    var pixels = properties.ElementAt(index);
                    width = ControlHelper.GetWidth(pixels);
                }
            }
            return width;
        }
        /// <summary>
        /// Parsing with the invariant culture means "12.5" is read the same on any server culture;
        /// a bare number is taken as pixels.
        /// </summary>
        public static Unit GetWidth(String value)
        {
            return Unit.Parse(value, CultureInfo.InvariantCulture);
        }
        public static String GetField(this String value, Int32 index)
        {
            return ControlHelper.GetField(value, index, String.Empty);
        }
        public static String GetField(String value, Int32 index, String defaultValue)
        {
            String field = defaultValue;
            var properties = ControlHelper.GetProperties(value);
            if (properties.HasIndex(index))
            {
                field = properties.ElementAt(index);
            }
            return field;
        }
        public static IEnumerable<String> GetProperties(this String value)
        {
            return value.SplitWith(SeparatorProperties);
        }
        /// <summary>
        /// The name is the first "="-separated piece and the value, from the next method, the last,
        /// so "data-x=1" gives "data-x" and "1"; when the split yields one piece, name and value
        /// are the same text.
        /// </summary>
        public static String GetNameAttribute(String attribute)
        {
            var fields = attribute.SplitWith(ControlHelper.SeparatorAttributes);
            var name = fields.FirstOrDefault();
            return name;
        }
        public static String GetValueAttribute(String attribute)
        {
            var fields = attribute.SplitWith(ControlHelper.SeparatorAttributes);
            var value = fields.LastOrDefault();
            return value;
        }
        #endregion

        #region Control Helper
        public static T Create<T>(String Id) where T : Control
        {
            T instance = Reflector.CreateInstance<T>();
            instance.ID = Id;
            return instance;
        }
        /// <summary>
        /// Limited to WebControl because that is the type whose AddAttributes overload is used
        /// here.
        /// </summary>
        public static T Create<T>(String Id, params String[] attributes) where T : WebControl
        {
            T instance = Reflector.CreateInstance<T>();
            instance.ID = Id;
            instance.AddAttributes(attributes);
            return instance;
        }
        public static T Eval<T>(Object container, String expression) 
        {
            return (ControlHelper.Eval(container, expression)).ConvertTo<T>();
        }
        /// <summary>
        /// DataBinder.Eval resolves dotted paths such as "Customer.Name"; any exception, such as a
        /// missing property, becomes null, so a null result does not distinguish a failed path from
        /// a null value.
        /// </summary>
        public static Object Eval(this Object container, String expression)
        {
            Object value = null;
            try
            {
                value = DataBinder.Eval(container, expression);
            }
            catch (Exception)
            {
                value = null;
            }
            return value;
        }
        /// <summary>
        /// The format is applied as with String.Format, e.g. "{0:N2}"; any failure returns an empty
        /// string.
        /// </summary>
        public static String Eval(Object container, String expression, String format)
        {
            String result = String.Empty;
            try
            {
                result = DataBinder.Eval(container, expression, format);
            }
            catch (Exception)
            {
                result = String.Empty;
            }
            return result;
        }
        #endregion
    }
}
