/*
 * Logger contract recording an operation name with an untyped detail object.
 */
namespace Pridemex.Foundation.Core
{
	public interface IAuditProcessLogger<TEntity> : IAuditLogger<TEntity>
	{
		void Log(string operation, object detail);
	}
}
