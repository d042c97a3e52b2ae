/*
 * Empty class with only a public parameterless constructor.
 */
namespace Pridemex.Framework.Base.Data
{
	public class DaoBanco
	{
		public DaoBanco()
		{
		}
	}
}
