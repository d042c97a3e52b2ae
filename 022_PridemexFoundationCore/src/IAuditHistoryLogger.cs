/*
 * Logger contract recording an operation name together with one entity.
 */
namespace Pridemex.Foundation.Core
{
	public interface IAuditHistoryLogger<TEntity> : IAuditLogger<TEntity>
	{
		void Log(string operation, TEntity e);
	}
}
