/*
 * Bit-flag column kinds; Object is 0, meaning no flag set.
 */
using System;

namespace Pridemex.Foundation.Core
{
	[Flags]
	public enum EnumColumnType
	{
		Object = 0,
		String = 1,
		Number = 2,
		Boolean = 4,
		DateTime = 8,
		Enum = 16
	}
}
