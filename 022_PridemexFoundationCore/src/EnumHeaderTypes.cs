/*
 * Combinable header flags; None is 0 and, for example, Logo|Title gives 3.
 */
using System;

namespace Pridemex.Foundation.Core
{
	[Flags]
	public enum EnumHeaderTypes
	{
		None = 0,
		Logo = 1,
		Title = 2,
		CustomField_1 = 4,
		CustomField_2 = 8,
		CustomField_3 = 16,
		DateTime = 32,
		User = 64,
		PageNumber = 128
	}
}
