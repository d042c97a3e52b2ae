/*
 * Converts between ordered collections of ICodeIndex items and the plain string values used by
 * mask formatting. GetCodes takes values, either split from a formatted string by MaskHelper or
 * passed directly, and wraps each in a new TCodigo. GetCodeValues goes the other way, sorting by
 * Index and reading Codigo. Format and Compare are built on GetCodeValues. The optional index
 * argument, when above -1, fixes how many codes or values are produced.
 */
namespace Pridemex.Foundation.Core {
    using System.Collections.Generic;
    using System.Linq;
    using NewFramework;
    using EnumerableHelper = NewFramework.EnumerableExtensions;

    public static class CodeHelper {
        public static string Format<TCodigo>(this IEnumerable<TCodigo> codes, string format, int index = -1)
            where TCodigo : ICodeIndex {
            // Values arrive in Index order, cut or padded to index entries before MaskHelper
            // places them into the format.
            var codigos = codes.GetCodeValues(index);
            var formated = MaskHelper.Format(format, codigos);
            return formated;
        }

        public static IEnumerable<TCodigo> GetCodes<TCodigo>(string formatedValue, int index = -1)
            where TCodigo : ICodeIndex {
            var values = MaskHelper.GetValues(formatedValue);
            return GetCodes<TCodigo>(values, index);
        }

        public static IEnumerable<TCodigo> GetCodes<TCodigo>(IEnumerable<string> values, int index = -1)
            where TCodigo : ICodeIndex {
            IList<TCodigo> result = new List<TCodigo>();
            var listValues = values.ToList();
            // With index above -1 the count ignores the list length: three values and index 5 give
            // five codes, and the last two come from ElementAtOrDefault past the end. With index
            // 2, only the first two values are used.
            var count = index > -1 ? index : listValues.Count();
            for (int i = 0; i < count; i++) {
                var value = EnumerableHelper.ElementAtOrDefault(listValues, i).AsString();
                var code = NewFramework.Reflector.CreateInstance<TCodigo>();
                // Index is 1-based, so the first value gets Index 1.
                code.Index = (i + 1);
                code.Codigo = value;
                result.Add(code);
            }
            return result;
        }

        public static IEnumerable<string> GetCodeValues<TCodigo>(this IEnumerable<TCodigo> codes, int index = -1)
            where TCodigo : ICodeIndex {
            IList<string> result = new List<string>();
            // Output follows Index order, not the order of the input sequence.
            var list = codes.OrderBy(x => x.Index).ToList();
            var count = index > -1 ? index : list.Count();
            for (int i = 0; i < count; i++) {
                // Positions past the end take the Codigo of a freshly created TCodigo, so padding
                // yields whatever a new instance holds.
                var value = EnumerableHelper.ElementAtOrDefault(list, i, Reflector.CreateInstance<TCodigo>()).Codigo;
                result.Add(value);
            }
            return result;
        }

        public static bool Compare<TCodigo>(this IEnumerable<TCodigo> value, IEnumerable<TCodigo> other)
            where TCodigo : ICodeIndex {
            // No count limit is passed, so both sequences are compared whole, in Index order;
            // input order does not matter.
            var list = value.GetCodeValues();
            var otherList = other.GetCodeValues();
            return EqualityHelper.SequenceEqualsTo(list, otherList);
        }
    }
}
