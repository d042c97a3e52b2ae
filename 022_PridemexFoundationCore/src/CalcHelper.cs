/*
 * Extension helpers for ICalcEngine. They turn object keys into strings through AsString before
 * adding parameters or functions. They convert between display text and parameter-name form, and
 * copy one engine's functions and parameters into another.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core.Calc;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
	public static class CalcHelper
	{
		public static void AddParameter(
			this ICalcEngine e,
			object key,
			object value)
		{
			e.AddParameter(key.AsString(), value);
		}

		public static void AddFunction(
			this ICalcEngine e,
			object key,
			ICalcFunction value)
		{
			e.AddFunction(key.AsString(), value);
		}

		public static string ParseStringToParam(this string value)
		{
			return value.AsString()
				.RemoveAcents()
				.Replace(" ", "_")
				.ToUpper();
		}

		/// <summary>
		/// Only underscores become spaces again; the upper casing applied by ParseStringToParam is
		/// not undone, so the round trip does not restore the input exactly.
		/// </summary>
		public static string ParseParamToString(this string value)
		{
			return value.AsString()
				.Replace("_", " ");
		}

		public static void Join(this ICalcEngine e, ICalcEngine other)
		{
			// A null other is ignored. Entries are appended as they are, with no duplicate check
			// here.
			if (other.IsNotNull())
			{
				e.Functions.AddRange(other.Functions);
				e.Parameters.AddRange(other.Parameters);
			}
		}
	}
}
