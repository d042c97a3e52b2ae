/*
 * Writes one register audit row per change, holding the entity's id, table name and JSON of old
 * and new values.
 */
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    public class AuditRegisterLogger<TEntity> : EntityAuditLogger<TEntity>, IAuditRegisterLogger<TEntity>
        where TEntity : class, IEntity, IAudit
    {
        public AuditRegisterLogger()
        {
        }
       
        public void Log(string operation, TEntity newEntity, TEntity oldEntity)
        {
            var aud = this.GetAuditor<IAuditRegister>();

            if (aud.IsNotNull())
            {
                aud.FillAudit(operation);
                aud.IdEntidade = newEntity.Id;
                aud.NomeEntidade = newEntity.GetTableName();
                // A null old entity, as on insert, is stored as an empty string.
                aud.ValorAntigo = Serialize(oldEntity);
                aud.ValorNovo = Serialize(newEntity);

                AddLog(aud);
            }
        }
    }
}
