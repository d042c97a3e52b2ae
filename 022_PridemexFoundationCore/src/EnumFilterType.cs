/*
 * Filter operators, each tagged with an "ApplyTo" KeyValue holding the EnumColumnType flags it
 * accepts. Default carries no tag. The four text operators accept only String.
 */
using Pridemex.NewFramework;
using System;

namespace Pridemex.Foundation.Core
{
	public enum EnumFilterType
	{
		Default = 0,
		[KeyValue("ApplyTo", EnumColumnType.String)]
		Contains = 1,
		[KeyValue("ApplyTo", EnumColumnType.String)]
		NotContains = 2,
		[KeyValue("ApplyTo", EnumColumnType.String)]
		StartsWith = 3,
		[KeyValue("ApplyTo", EnumColumnType.String)]
		EndWith = 4,
		/// <summary>
		/// All five flagged kinds combined give 31; Object (0) is not included.
		/// </summary>
		[KeyValue("ApplyTo", EnumColumnType.String | EnumColumnType.Number | EnumColumnType.Boolean | EnumColumnType.DateTime | EnumColumnType.Enum)]
		Equals = 5,
		[KeyValue("ApplyTo", EnumColumnType.String | EnumColumnType.Number | EnumColumnType.Boolean | EnumColumnType.DateTime | EnumColumnType.Enum)]
		NotEquals = 6,
		/// <summary>
		/// Number|DateTime gives 10: these comparisons and both Between forms skip text, Boolean
		/// and Enum.
		/// </summary>
		[KeyValue("ApplyTo", EnumColumnType.Number | EnumColumnType.DateTime)]
		GreaterThan = 7,
		[KeyValue("ApplyTo", EnumColumnType.Number | EnumColumnType.DateTime)]
		GreaterThanOrEqual = 8,
		[KeyValue("ApplyTo", EnumColumnType.Number | EnumColumnType.DateTime)]
		LessThan = 9,
		[KeyValue("ApplyTo", EnumColumnType.Number | EnumColumnType.DateTime)]
		LessThanOrEqual = 10,
		[KeyValue("ApplyTo", EnumColumnType.Number | EnumColumnType.DateTime)]
		BetweenInclusive = 11,
		[KeyValue("ApplyTo", EnumColumnType.Number | EnumColumnType.DateTime)]
		BetweenExclusive = 12
	}
}
