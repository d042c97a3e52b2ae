/*
 * Two values: Read (0, the default) and Write (1).
 */
namespace Pridemex.Foundation.Core
{
	public enum EnumVersionType
	{
		Read,
		Write
	}
}
