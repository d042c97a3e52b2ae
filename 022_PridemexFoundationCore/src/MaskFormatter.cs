/*
 * Applies a character mask to the string form of a value, and is meant to be passed to
 * string.Format as the provider so that Format receives itself back. Format walks the mask
 * character by character. Literal slots emit the mask character, and the other slots emit the
 * value character found at a separate value cursor. For right-to-left direction both the value and
 * the walk are reversed and the result is reversed back, so the value lines up with the end of the
 * mask. An optional index stops output before a chosen separator of the mask.
 */
namespace Pridemex.Foundation.Core {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using NewFramework;

    public class MaskFormatter : IFormatProvider, ICustomFormatter {
        private EnumFormatDirection _direction;
        /// <summary>
        /// Separator limit read by Format; -1 applies the whole mask.
        /// </summary>
        private int _index;

        public MaskFormatter(EnumFormatDirection direction) {
            _direction = direction;
            _index = -1;
        }

        public MaskFormatter(EnumFormatDirection direction, int index = -1) {
            _direction = direction;
            _index = index;
        }

        public EnumFormatDirection Direction {
            get { return _direction; }
        }

        /// <summary>
        /// Returning this only for ICustomFormatter is what lets string.Format route each argument
        /// to Format.
        /// </summary>
        public object GetFormat(Type formatType) {
            if (formatType == typeof(ICustomFormatter)) {
                return this;
            } else return null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider) {
            var defaultValue = arg.AsString();
            // Equals is not overridden, so this is a reference check: any other provider gets the
            // plain string with no masking.
            if (!Equals(formatProvider)) {
                return defaultValue;
            }
            var formated = string.Empty;
            var isSeparator = false;
            if (format.IsNotNull()) {
                var formatInfo = MaskHelper.GetFormat(format);
                var formatInfoChars = formatInfo.ToArray();
                var value = SetDirection(defaultValue.ToArray());
                var indexV = 0;
                var indexF = 0;
                var countF = formatInfoChars.Count();
                for (var i = 0; i < countF; i++) {
                    // For right-to-left the mask is read from its end, e.g. with a 5-character
                    // mask i=0 reads index 4, matching the reversed value.
                    var indexToMask = (Direction == EnumFormatDirection.LeftToRight) ? i : (countF - 1) - i;
                    var formatInfoInChar = formatInfoChars.ElementAtOrDefault(indexToMask).AsString();
                    var formatterInfoType = MaskHelper.GetFormatterType(formatInfoInChar);
                    if (formatterInfoType.HasFlag(EnumMaskFormatterType.Separator)) {
                        // With _index 2, the first separator yields 0 and passes, the second
                        // yields 1 and breaks, so output ends before the second separator.
                        var index = indexF++;
                        if (_index > -1 && (index + 1) >= _index) {
                            break;
                        }
                    }
                    // Literal slot: the mask character itself is emitted, because the previous
                    // mask character was a quotation or this one is a separator, blank or none.
                    var isQuotated = (isSeparator || formatterInfoType.HasEnum(EnumMaskFormatterType.Separator, EnumMaskFormatterType.Blank, EnumMaskFormatterType.None));
                    var hasMoreCharValue = false;
                    do {
                        var customValueInChar = value.ElementAtOrDefault(indexV).AsString();
                        var customFormaterType = MaskHelper.GetFormatterType(customValueInChar);
                        var isValueMatch = MaskHelper.IsValueMatch(formatterInfoType, customValueInChar);

                        // The value cursor moves only on a match or on a value separator or blank;
                        // otherwise the same value character is offered again to the next mask
                        // slot.
                        indexV = ((isValueMatch || customFormaterType.HasEnum(EnumMaskFormatterType.Separator, EnumMaskFormatterType.Blank)) ? indexV + 1 : indexV);
                        // A value separator meeting a non-literal slot is skipped, and the loop
                        // reads the next value character for the same slot.
                        hasMoreCharValue = customFormaterType.HasEnum(EnumMaskFormatterType.Separator) && !isQuotated;
                        if (!hasMoreCharValue) {
                            formated += (isQuotated) ? MaskHelper.GetValue(formatterInfoType, formatInfoInChar) : MaskHelper.GetValue(formatterInfoType, customValueInChar);
                        }
                    } while (hasMoreCharValue);
                    // A quotation makes the following mask character literal.
                    isSeparator = (formatterInfoType == EnumMaskFormatterType.Quotation);
                }
                // Undoes the reversal of the right-to-left walk so the text reads in normal order.
                formated = SetDirection(formated);
            } else {
                formated = defaultValue;
            }
            return formated;
        }

        private IEnumerable<T> SetDirection<T>(IEnumerable<T> value) {
            return (Direction == EnumFormatDirection.LeftToRight) ?
                       value : value.Reverse();
        }

        private string SetDirection(string value) {
            return (Direction == EnumFormatDirection.LeftToRight) ?
                       value : value.Reverse();
        }

        /// <summary>
        /// Formats with the current culture through IFormattable, falling back to the plain string.
        /// </summary>
        private string FormatToString(string format, object arg) {
            var ifoo = (IFormattable)arg;
            if (ifoo.IsNotNull()) {
                return ifoo.ToString(format, CultureInfo.CurrentCulture);
            }
            return arg.AsString();
        }

        private bool IsNumericFormat(string format) {
            var result = false;
            var chars = format.ToArray();
            foreach (var item in chars) {
                result = true;
                var type = MaskHelper.GetFormatterType(item.AsString());
                if (type.HasNotEnum(EnumMaskFormatterType.Separator, EnumMaskFormatterType.Numeric, EnumMaskFormatterType.NumericOnly)) {
                    result = result && false;
                }
            }
            return result;
        }
    }
}
