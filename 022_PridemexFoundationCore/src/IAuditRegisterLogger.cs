/*
 * Logs an operation; note the new entity comes before the old one.
 */
namespace Pridemex.Foundation.Core
{
	public interface IAuditRegisterLogger<TEntity> : IAuditLogger<TEntity>
	{
		void Log(string operation, TEntity newEntity, TEntity oldEntity);
	}
}
