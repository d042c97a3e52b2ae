/*
 * Two-valued choice; LeftToRight is 0 and therefore the default value.
 */
namespace Pridemex.Foundation.Core
{
	public enum EnumFormatDirection
	{
		LeftToRight,
		RightToLeft
	}
}
