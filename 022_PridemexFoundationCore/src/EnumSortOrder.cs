/*
 * NotSort is 0 and the default, followed by Acending and Descending.
 */
namespace Pridemex.Foundation.Core
{
	public enum EnumSortOrder
	{
		NotSort,
		Acending,
		Descending
	}
}
