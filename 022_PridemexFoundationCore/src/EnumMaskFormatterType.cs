/*
 * Kinds of mask characters, each tagged with four KeyValue entries: a RegexType pattern, a
 * RegexMatch pattern, a DefaultValue and a DefaultFormat. For example, Numeric's RegexType matches
 * '#' and its RegexMatch matches a single digit. The numeric values jump from 6 to 9.
 */
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
	public enum EnumMaskFormatterType
	{
		[KeyValue("RegexType", "")]
		[KeyValue("RegexMatch", "")]
		[KeyValue("DefaultValue", "")]
		[KeyValue("DefaultFormat", "")]
		None = 0,
		[KeyValue("RegexType", "[\\#]")]
		[KeyValue("RegexMatch", "[\\d]")]
		[KeyValue("DefaultValue", "")]
		[KeyValue("DefaultFormat", "0")]
		Numeric = 1,
		/// <summary>
		/// Differs from Numeric only in its placeholder '0' and its DefaultValue "0"; both accept a
		/// digit.
		/// </summary>
		[KeyValue("RegexType", "[0]")]
		[KeyValue("RegexMatch", "[\\d]")]
		[KeyValue("DefaultValue", "0")]
		[KeyValue("DefaultFormat", "0")]
		NumericOnly = 2,
		/// <summary>
		/// Alphanumeric and AlphanumericUpper share RegexMatch, a word character or a digit, which
		/// in .NET regex includes underscore; they differ by placeholder 'a' versus 'A'.
		/// </summary>
		[KeyValue("RegexType", "[a]")]
		[KeyValue("RegexMatch", "[\\w\\d]")]
		[KeyValue("DefaultValue", "")]
		[KeyValue("DefaultFormat", "a")]
		Alphanumeric = 3,
		[KeyValue("RegexType", "[A]")]
		[KeyValue("RegexMatch", "[\\w\\d]")]
		[KeyValue("DefaultValue", "")]
		[KeyValue("DefaultFormat", "A")]
		AlphanumericUpper = 4,
		[KeyValue("RegexType", "[l]")]
		[KeyValue("RegexMatch", "[a-zA-Z]")]
		[KeyValue("DefaultValue", "")]
		[KeyValue("DefaultFormat", "l")]
		Alphabetic = 5,
		[KeyValue("RegexType", "[L]")]
		[KeyValue("RegexMatch", "[a-zA-Z]")]
		[KeyValue("DefaultValue", "")]
		[KeyValue("DefaultFormat", "L")]
		AlphabeticUpper = 6,
		[KeyValue("RegexType", "[\\s]")]
		[KeyValue("RegexMatch", "[\\s]")]
		[KeyValue("DefaultValue", "")]
		[KeyValue("DefaultFormat", " ")]
		Blank = 9,
		/// <summary>
		/// RegexType and RegexMatch are the same class of punctuation characters here.
		/// </summary>
		[KeyValue("RegexType", "[\\:\\.\\;\\/\\-\\(\\)\\[\\]\\+\\*]")]
		[KeyValue("RegexMatch", "[\\:\\.\\;\\/\\-\\(\\)\\[\\]\\+\\*]")]
		[KeyValue("DefaultValue", "")]
		[KeyValue("DefaultFormat", ".")]
		Separator = 10,
		/// <summary>
		/// Both patterns match one backslash, and DefaultFormat is a single backslash.
		/// </summary>
		[KeyValue("RegexType", "[\\\\]")]
		[KeyValue("RegexMatch", "[\\\\]")]
		[KeyValue("DefaultValue", "")]
		[KeyValue("DefaultFormat", "\\")]
		Quotation = 11
	}
}
