/*
 * Extension methods for strings, byte arrays and chars: trimming, padding, prefix and suffix
 * checks, regex replace/match/split, substring extraction, containment and equality tests with a
 * case-insensitive invariant default, character-class checks, and Base64 and encoding conversions.
 * Most methods first pass their input through EnsureNotNull, so a null string is handled as an
 * empty one. Higher-level helpers are built on the regex wrappers; for example, the Remove*
 * methods route through ReplaceWith. Encoding-based members fall back to DefaultSetting.Encoding
 * when no encoding is given, and ToTitleCase falls back to DefaultSetting.Culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Stateless static class; its only field is the read-only line-ending array used by
    /// ForEachLine.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Order matters: String.Split tries separators in array order at each position, so "\r\n"
        /// is matched before "\n" and no stray '\r' is left at the end of a line; a lone '\r' is
        /// not a separator.
        /// </summary>
        private static readonly string[] _lineEndings = new[] { "\r\n", "\n" };

        /// <summary>
        /// Keeps at most the first maxLength characters; null becomes empty, e.g. "abcdef" with 4
        /// gives "abcd".
        /// </summary>
        public static string TrimMaxLength(this string value, int maxLength)
        {
            string result = value.EnsureNotNull();

            if (result.Length > maxLength)
                result = value.Substring(0, maxLength);

            return result;
        }

        public static string FormatWith(this string format, params object[] args)
        {
            return String.Format(format.EnsureNotNull(), args);
        }

        /// <summary>
        /// Adds the prefix only when it is not already present, so "abc".EnsureStartsWith("ab") is
        /// unchanged while null gives just the prefix.
        /// </summary>
        public static string EnsureStartsWith(this string value, string prefix)
        {
            string result = value.EnsureNotNull();

            if (!result.StartsWith(prefix))
                result = prefix + value;

            return result;
        }

        public static string EnsureEndsWith(this string value, string suffix)
        {
            string result = value.EnsureNotNull();

            if (!result.EndsWith(suffix))
                result = value + suffix;

            return result;
        }

        /// <summary>
        /// Reverses by UTF-16 code unit, so surrogate pairs and combining marks are split apart.
        /// </summary>
        public static string Reverse(this string value)
        {
            string result = value.EnsureNotNull();

            if (result.Length > 1)
            {
                char[] data = value.ToCharArray();
                Array.Reverse(data);
                result = new string(data);
            }

            return result;
        }

        /// <summary>
        /// A one-character input takes the fast new string(char, count) path; otherwise a
        /// StringBuilder pre-sized to count × length is filled, e.g. "ab" × 3 gives "ababab" and an
        /// empty or null input gives "".
        /// </summary>
        public static string Repeat(this string value, int repeatCount)
        {
            string result = value.EnsureNotNull();

            if (result.Length == 1)
            {
                result = new string(value[0], repeatCount);
            }

            else
            {
                var builder = new StringBuilder(repeatCount * result.Length);

                while (repeatCount-- > 0)
                    builder.Append(value);

                result = builder.ToString();
            }

            return result;
        }

        #region Remove Middle

        /// <summary>
        /// Each character class is replaced in turn with a plain letter; ª and º map to a and o,
        /// and case is kept through the separate upper-case classes.
        /// </summary>
        public static string RemoveAcents(this string value)
        {
            value = value.ReplaceWith("[áàâãäª]", "a");
            value = value.ReplaceWith("[ÁÀÂÃÄ]", "A");
            value = value.ReplaceWith("[éèêë]", "e");
            value = value.ReplaceWith("[ÉÈÊË]", "E");
            value = value.ReplaceWith("[íìîï]", "i");
            value = value.ReplaceWith("[ÍÌÎÏ]", "I");
            value = value.ReplaceWith("[óòôõöº]", "o");
            value = value.ReplaceWith("[ÓÒÔÕÖ]", "O");
            value = value.ReplaceWith("[úùûü]", "u");
            value = value.ReplaceWith("[ÚÙÛÜ]", "U");
            value = value.ReplaceWith("[ç]", "c");
            value = value.ReplaceWith("[Ç]", "C");
            value = value.ReplaceWith("[ýÿ]", "y");
            value = value.ReplaceWith("[Ý]", "Y");
            value = value.ReplaceWith("[ñ]", "n");
            value = value.ReplaceWith("[Ñ]", "N");
            return value;
        }

        public static string RemoveSpecialCharacters(this string value)
        {
            // \w also matches the underscore, so it is removed by a second branch; letters, digits
            // and whitespace survive, e.g. "a_b-c d!" gives "abc d".
            return value.ReplaceWith(@"[^\w\s]|[_]", String.Empty);
        }

        public static string RemoveNumerics(this string value)
        {
            return value.ReplaceWith(@"\d", String.Empty);
        }

        public static string RemoveAphabetics(this string value)
        {
            // \D matches every non-digit, including spaces and punctuation, so only digits remain,
            // e.g. "a1 b2" gives "12".
            return value.ReplaceWith(@"\D", String.Empty);
        }

        public static string RemoveSpaces(this string value)
        {
            return value.ReplaceWith(@"\s+", String.Empty);
        }

        public static string RemoveDoubleSpaces(this string value)
        {
            // Collapses any whitespace run into a single space, so a lone tab or newline also
            // becomes a space.
            return value.ReplaceWith(@"\s+", " ");
        }

        /// <summary>
        /// Each char is turned into a string and handed to the string overload, which uses it as a
        /// regex pattern, so a regex metacharacter keeps its regex meaning.
        /// </summary>
        public static string Remove(this string value, params char[] removeChar)
        {
            string result = value.EnsureNotNull();

            foreach (char c in removeChar.IgnoreNull())
            {
                result = (result).Remove(c.ToString());
            }

            return result;
        }

        /// <summary>
        /// Each entry is a regex pattern applied in order to the output of the previous one.
        /// </summary>
        public static string Remove(this string value, params string[] strings)
        {
            string result = value.EnsureNotNull();

            foreach (string s in strings.IgnoreNull())
            {
                result = result.ReplaceWith(s, String.Empty);
            }

            return result;
        }

        /// <summary>
        /// Counts the run of removeChar at the start and cuts it off, e.g. "000123" with '0' counts
        /// 3 and returns Substring(3, 3) = "123"; characters after the first non-matching one are
        /// kept.
        /// </summary>
        public static string RemoveFromLeft(this string value, char removeChar)
        {
            string result = value.EnsureNotNull();
            int length = result.Length;
            int numInstances = 0;

            for (int i = 0; i < length; i++)
                if (value[i] == removeChar)
                    numInstances++;
                else break;

            return result.Substring(numInstances, length - numInstances);
        }

        /// <summary>
        /// Mirror of RemoveFromLeft that scans from the end, e.g. "12300" with '0' counts 2 and
        /// returns "123".
        /// </summary>
        public static string RemoveFromRight(this string value, char removeChar)
        {
            string result = value.EnsureNotNull();
            int length = result.Length;
            int numInstances = 0;

            for (int i = length - 1; i >= 0; i--)
                if (value[i] == removeChar)
                    numInstances++;
                else break;

            return result.Substring(0, length - numInstances);
        }

        #endregion

        #region REGEX

        /// <summary>
        /// All ReplaceWith overloads feed Regex.Replace with a null-safe input; the evaluator
        /// overloads take options before the evaluator, unlike Regex.Replace.
        /// </summary>
        public static string ReplaceWith(this string value, string regexPattern, string replaceValue)
        {
            return value.ReplaceWith(regexPattern, replaceValue, RegexOptions.None);
        }

        public static string ReplaceWith(this string value, string regexPattern, string replaceValue, RegexOptions options)
        {
            return Regex.Replace(value.EnsureNotNull(), regexPattern, replaceValue, options);
        }

        public static string ReplaceWith(this string value, string regexPattern, MatchEvaluator evaluator)
        {
            return value.ReplaceWith(regexPattern, RegexOptions.None, evaluator);
        }

        public static string ReplaceWith(this string value, string regexPattern, RegexOptions options, MatchEvaluator evaluator)
        {
            return Regex.Replace(value.EnsureNotNull(), regexPattern, evaluator, options);
        }

        public static bool IsMatch(this string value, string regexPattern)
        {
            return Regex.IsMatch(value.EnsureNotNull(), regexPattern);
        }

        public static bool IsMatch(this string value, string regexPattern, RegexOptions options)
        {
            return Regex.IsMatch(value.EnsureNotNull(), regexPattern, options);
        }

        public static MatchCollection GetMatches(this string value, string regexPattern)
        {
            return Regex.Matches(value.EnsureNotNull(), regexPattern);
        }

        public static MatchCollection GetMatches(this string value, string regexPattern, RegexOptions options)
        {
            return Regex.Matches(value.EnsureNotNull(), regexPattern, options);
        }

        public static IEnumerable<string> GetMatchValues(this string value, string regexPattern)
        {
            return value.GetMatchValues(regexPattern, RegexOptions.None);
        }

        /// <summary>
        /// Lazy iterator: the regex runs when enumeration starts, and each match's text is yielded
        /// in order.
        /// </summary>
        public static IEnumerable<string> GetMatchValues(this string value, string regexPattern, RegexOptions options)
        {
            MatchCollection matches = value.GetMatches(regexPattern, options);
            if (matches.HasItems())
                foreach (Match match in matches)
                {
                    if (match.Success)
                        yield return match.Value;
                }
        }

        public static string[] Split(this string value, string regexPattern)
        {
            return value.Split(regexPattern, RegexOptions.None);
        }

        /// <summary>
        /// Regex.Split returns an empty entry wherever two separators are adjacent or at an edge,
        /// e.g. "a, b" split on \W gives "a", "", "b".
        /// </summary>
        public static string[] Split(this string value, string regexPattern, RegexOptions options)
        {
            return Regex.Split(value.EnsureNotNull(), regexPattern, options);
        }

        public static string[] GetWords(this string value)
        {
            return value.Split(@"\W");
        }

        /// <summary>
        /// Valid indexes run from 0 to the word count minus one; any other value throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string GetWordByIndex(this string value, int index)
        {
            string[] words = value.GetWords();
            if (index < 0 || index > words.Length - 1) throw new IndexOutOfRangeException("The word number is out of range.");
            return words[index];
        }

        #endregion

        #region SUBSTRINGS
        /// <summary>
        /// Each value is appended through string.Concat, which uses its ToString text, e.g.
        /// "a".ConcatWith(1, 2) gives "a12".
        /// </summary>
        public static string ConcatWith<T>(this string value, params T[] values)
        {
            return value + string.Concat(values);
        }

        /// <summary>
        /// Uses the last occurrence of x, e.g. "a.b.c".Before(".") gives "a.b"; when x is absent
        /// the result is empty.
        /// </summary>
        public static string Before(this string value, string x)
        {
            string result = value.EnsureNotNull();
            var n = result.LastIndexOf(x);
            result = (n == -1) ? string.Empty : result.Substring(0, n);
            return result;
        }

        /// <summary>
        /// Retorna o texto contido entre X e Y em value.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="x">Texto Inicial</param>
        /// <param name="y">Texto Final</param>
        /// <returns></returns>
        public static string Between(this string value, string x, string y)
        {
            // Takes the text between the first x and the last y, trimmed, e.g. "[ a ] [ b ]" with
            // "[" and "]" gives "a ] [ b".
            string result = value.EnsureNotNull();

            var fromX = result.IndexOf(x);
            var fromY = result.LastIndexOf(y);

            if (fromX == -1 || fromX == -1) return string.Empty;

            var varFromX = fromX + x.Length;
            // When y is absent, fromY is -1 and varFromX is at least 0, so this branch also
            // returns empty; it does the same when y ends before x does.
            result = varFromX >= fromY
                         ? string.Empty
                         : value.Substring(varFromX, (fromY - varFromX)).Trim();

            return result;
        }

        /// <summary>
        /// Uses the first occurrence of x and trims the rest, e.g. "key: value".After(":") gives
        /// "value"; when x is absent or ends the string the result is empty.
        /// </summary>
        public static string After(this string value, string x)
        {
            string result = value.EnsureNotNull();
            int n = result.IndexOf(x);
            if (n == -1) return string.Empty;

            int varFromX = (n + x.Length);
            result = (varFromX >= value.Length) ? string.Empty : value.Substring(varFromX).Trim();
            return result;
        }

        /// <summary>
        /// Null or empty gives ""; a count at or above the length returns the whole string.
        /// </summary>
        public static string Left(this string value, int characterCount)
        {
            if (value.IsEmpty()) return string.Empty;
            return value.Length > characterCount ? value.Substring(0, characterCount) : value;
        }

        /// <summary>
        /// "abcdef".Right(2) takes Substring(4) = "ef".
        /// </summary>
        public static string Right(this string value, int characterCount)
        {
            if (value.IsEmpty()) return string.Empty;
            return value.Length > characterCount ? value.Substring(value.Length - characterCount) : value;
        }
        #endregion

        #region CONTAINS
        public static bool Contains(this string value, string compare)
        {
            // The default comparison for this and the other one-argument containment and equality
            // helpers is InvariantCultureIgnoreCase.
            return value.Contains(compare, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool Contains(this string value, string compare, StringComparison comparisonType)
        {
            return value.EnsureNotNull().IndexOf(compare, comparisonType) != -1;
        }
        
        public static bool ContainsAny(this string value, params string[] values)
        {
            return value.ContainsAny(StringComparison.InvariantCultureIgnoreCase, values);
        }

        /// <summary>
        /// An empty values array returns false; ContainsAll returns true for it.
        /// </summary>
        public static bool ContainsAny(this string value, StringComparison comparisonType, params string[] values)
        {
            foreach (var _value in values)
                if (value.EnsureNotNull().IndexOf(_value, comparisonType) > -1) return true;
            return false;
        }

        public static bool ContainsAll(this string value, params string[] values)
        {
            return value.ContainsAll(StringComparison.InvariantCultureIgnoreCase, values);
        }

        public static bool ContainsAll(this string value, StringComparison comparisonType, params string[] values)
        {
            foreach (var _value in values)
                if (value.EnsureNotNull().IndexOf(_value, comparisonType) == -1) return false;
            return true;
        }

        public static int CountContains(this string value, string compare)
        {
            return value.CountContains(compare, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// After each hit the search restarts one character past the hit's start, so overlapping
        /// matches count: "aaa" with "aa" gives 2, and an empty compare counts every position, e.g.
        /// 3 for "abc".
        /// </summary>
        public static int CountContains(this string value, string compare, StringComparison comparisonType)
        {
            var count = 0;
            int index;
            while (value.Length > 0)
            {
                index = value.IndexOf(compare, comparisonType);
                if (index == -1)
                {
                    break;
                }
                value = value.Substring(index + 1);
                count++;
            }
            return count;
        }

        public static bool EquivalentTo(this string value, string compare)
        {
            return value.EquivalentTo(compare, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// A null value is compared as "", so null matches "" but not another null, because
        /// string.Equals returns false for a null argument.
        /// </summary>
        public static bool EquivalentTo(this string value, string compare, StringComparison comparisonType)
        {
            return value.EnsureNotNull().Equals(compare, comparisonType);
        }

        public static bool EquivalentAny(this string value, params string[] values)
        {
            return value.EquivalentAny(StringComparison.InvariantCultureIgnoreCase, values);
        }

        public static bool EquivalentAny(this string value, StringComparison comparisonType, params string[] values)
        {
            foreach (var _value in values)
                if (value.EquivalentTo(_value, comparisonType)) return true;
            return false;
        } 
        #endregion

        #region IS EXTENSIONS
        /// <summary>
        /// Both null and "" count as empty; IfEmpty replaces either, while IfNull replaces only
        /// null.
        /// </summary>
        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotEmpty(this string value)
        {
            return !value.IsEmpty();
        }

        public static string IfEmpty(this string value, string defaultValue)
        {
            return value.IsNotEmpty() ? value : defaultValue;
        }

        public static string IfNull(this string value, string defaultValue)
        {
            return value != null ? value : defaultValue;
        }

        /// <summary>
        /// char.IsDigit accepts any Unicode decimal digit but no sign or separator, so "-1" and
        /// "1.5" give false; null or empty is false.
        /// </summary>
        public static bool IsNumeric(this string value)
        {
            if (value.IsEmpty()) return false;

            foreach (var valor in value)
            {
                if (!valor.IsNumeric()) return false;
            }
            return true;
        }

        public static bool IsNumeric(this char valor)
        {
            return char.IsDigit(valor);
        }

        public static bool IsAlphabetic(this string value)
        {
            if (value.IsEmpty()) return false;

            foreach (var valor in value)
            {
                if (!valor.IsAlphabetic()) return false;
            }
            return true;
        }

        public static bool IsAlphabetic(this char valor)
        {
            return char.IsLetter(valor);
        }

        public static bool IsAlphaNumeric(this string value)
        {
            if (value.IsEmpty()) return false;

            foreach (var valor in value)
            {
                if (!valor.IsAlphaNumeric()) return false;
            }
            return true;
        }

        public static bool IsAlphaNumeric(this char valor)
        {
            return char.IsLetterOrDigit(valor);
        }

        /// <summary>
        /// Counts, case-insensitively, the occurrences of the first character; the string counts as
        /// single-char when that count equals its length, e.g. "aAa" is true and "aab" false.
        /// </summary>
        public static bool IsSingleChar(this string value)
        {
            bool result = false;
            if (value.IsNotEmpty() && value.Length > 0)
            {
                result = value.CountContains(value[0].ToString()) == value.Length;
            }
            return result;
        } 
        #endregion

        #region GETTERS
        public static byte[] GetBytes(this string value)
        {
            return (value).GetBytes(null);
        }

        /// <summary>
        /// A null encoding falls back to DefaultSetting.Encoding; the other encoding-based helpers
        /// in this region follow the same rule except GetString(byte[], Encoding).
        /// </summary>
        public static byte[] GetBytes(this string value, Encoding encoding)
        {
            encoding = encoding ?? DefaultSetting.Encoding;
            return encoding.GetBytes(value);
        }

        /// <summary>
        /// Convert.FromBase64String throws FormatException for input that is not valid Base64.
        /// </summary>
        public static byte[] GetBase64Bytes(this string value)
        {
            return Convert.FromBase64String(value);
        }

        public static string GetString(this byte[] value)
        {
            return DefaultSetting.Encoding.GetString(value);
        }

        public static string GetString(this byte[] value, Encoding encoding)
        {
            return encoding.GetString(value);
        }

        public static string GetBase64String(this byte[] value)
        {
            return Convert.ToBase64String(value);
        }

        public static string EncodeBase64(this string value)
        {
            return value.EncodeBase64(null);
        }

        public static string EncodeBase64(this string value, Encoding encoding)
        {
            encoding = encoding ?? DefaultSetting.Encoding;
            var toEncode = encoding.GetBytes(value);
            return Convert.ToBase64String(toEncode);
        }

        public static string DecodeBase64(this string encodedValue)
        {
            return encodedValue.DecodeBase64(null);
        }

        /// <summary>
        /// The encoding must match the one used in EncodeBase64 for the text to round-trip.
        /// </summary>
        public static string DecodeBase64(this string encodedValue, Encoding encoding)
        {
            encoding = encoding ?? DefaultSetting.Encoding;
            var decodedBytes = Convert.FromBase64String(encodedValue);
            return encoding.GetString(decodedBytes);
        }

        /// <summary>
        /// Returns a MemoryStream over the default-encoded bytes, positioned at 0; disposing it is
        /// left to the caller.
        /// </summary>
        public static Stream GetStream(this string s)
        {
            byte[] byteArray = s.GetBytes();
            return new MemoryStream(byteArray);
        }

        /// <summary>
        /// Splits on the literal separator, not a regex, and drops empty entries, e.g. "a,,b"
        /// yields "a" and "b".
        /// </summary>
        public static IEnumerable<string> SplitWith(this string value, string separator = ",")
        {
            foreach (var item in value.EnsureNotNull().Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries))
                if (item != null) yield return item;
        }

        public static IEnumerable<T> SplitWith<T>(this string value, string separator = ",")
        {
            return value.SplitWith(separator).ConvertAllTo<T>();
        }

        public static bool IsEnum<T>(this string value) where T : struct
        {
            return EnumHelper.IsEnum<T>(value);
        }

        /// <summary>
        /// Keeps only chars that pass char.IsDigit, e.g. "(55) 1234-5678" gives "5512345678"; the
        /// builder is pre-sized to the input length.
        /// </summary>
        public static string ExtractDigits(this string value)
        {
            return value.EnsureNotNull().Where(char.IsDigit)
                        .Aggregate(new StringBuilder(value.EnsureNotNull().Length), (sb, c) => sb.Append(c))
                        .ToString();
        } 
        #endregion

        #region UTILITIES
        /// <summary>
        /// With ellipses, three characters of the limit are given to "...", e.g. "abcdefghij" with
        /// 5 gives "ab..."; when the limit is 3 or less the ellipses are dropped, so 3 gives "abc".
        /// </summary>
        public static string Truncate(this string value, int length, bool useElipses = false)
        {
            if (value.IsEmpty()) return string.Empty;
            if (value.Length <= length) return value;
            int n = useElipses ? 3 : 0;
            n = ((length - n) > 0) ? n : 0;
            return value.Substring(0, length - n) + new string('.', n);
        }

        /// <summary>
        /// diff is the padding needed; when it is odd the extra char goes left, e.g. "abc" at width
        /// 8 has diff 5, PadLeft(6) adds 3 left and PadRight(8) adds 2 right; a longer input is cut
        /// to width only when truncate is true.
        /// </summary>
        public static string PadBoth(this string value, int width, char padChar, bool truncate = false)
        {
            int diff = width - value.Length;
            if (diff == 0 || (diff < 0 && !truncate))
            {
                return value;
            }
            else if (diff < 0)
            {
                return value.Substring(0, width);
            }
            else
            {
                return value.PadLeft(width - (diff / 2), padChar).PadRight(width, padChar);
            }
        }

        /// <summary>
        /// A trailing line ending produces a final empty line, and null is handled as one empty
        /// line.
        /// </summary>
        public static void ForEachLine(this string s, Action<string> action)
        {
            s.EnsureNotNull()
              .Split(_lineEndings, StringSplitOptions.None)
              .ForEach(action);
        }

        public static T XmlDeserialize<T>(this string xml) where T : class
        {
            return XmlHelper.Deserialize<T>(xml);
        }

        public static string ToTitleCase(this string value)
        {
            return value.ToTitleCase(DefaultSetting.Culture);
        }

        /// <summary>
        /// TextInfo.ToTitleCase leaves words that are entirely upper case unchanged.
        /// </summary>
        public static string ToTitleCase(this string value, System.Globalization.CultureInfo culture)
        {
            return culture.TextInfo.ToTitleCase(value);
        }

        #endregion

        #region INTERNAL CHECK
        /// <summary>
        /// Null becomes ""; most methods here call this first, so null input acts like empty text.
        /// </summary>
        public static string EnsureNotNull(this string value)
        {
            return value != null ? value : string.Empty;
        } 
        #endregion
    }
}
