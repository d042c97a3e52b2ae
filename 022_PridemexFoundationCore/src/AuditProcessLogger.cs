/*
 * Writes one process audit row per call: a new TEntity gets user, time and operation stamped, the
 * detail stored as JSON in InfoAuditoria, and is saved through the log context.
 */
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    public class AuditProcessLogger<TEntity> : EntityAuditLogger<TEntity>, IAuditProcessLogger<TEntity>
        where TEntity : class, IAuditProcess
    {
        public AuditProcessLogger()
        {
        }

        public void Log(string operation, object detail)
        {
            var entity = Reflector.CreateInstance<TEntity>();

            if (entity.IsNotNull())
            {
                entity.FillAudit(operation);
                entity.InfoAuditoria = JsonHelper.JsonSerialize(detail);
                AddLog(entity);
            }
        }
    }
}
