/*
 * Static helpers that stamp audit fields on objects and route audit records to loggers resolved
 * from IoC. FillAudit writes user, time and operation. GetAuditor builds the auditor object that a
 * type declares through IAuditor<>. Log fills the entity first, then picks a register or history
 * logger by that auditor type and calls its Log by reflection; ProcessLog does the same for
 * process loggers. GetOperationType maps an Entity Framework entry state to an audit operation.
 */
using System.Data.Entity.Infrastructure;
using Pridemex.NewFramework;
using System.Configuration;

namespace Pridemex.Foundation.Core
{
    public static class AuditHelper
    {

        public static void FillAudit<T>(this T e, string operation)
        {
            // Objects not implementing IAudit are left untouched; user and operation stamps are
            // applied separately, so a type may carry either or both.
            if (e.IsAssignableTo<IAudit>())
            {
                var a = e.CastAs<IAuditUser>();
                if (a.IsNotNull())
                {
                    // When the dontUseSession setting reads true the user comes from the current
                    // auth token, which is an empty string if there is none; otherwise it comes
                    // from the global "UserName" value.
                    var userName = ConfigurationManager.AppSettings["dontUseSession"].AsBoolean() ? AuthenticationHelper.GetAuthenticatedUser() : GlobalHelper.GetOrDefault<string>("UserName");
                    a.Auditado = userName;
                    a.DataAuditoria = DateHelper.Now;
                }

                var o = e.CastAs<IAuditOp>();
                if (o.IsNotNull())
                {
                    o.OperacaoAuditoria = operation;
                }
            }
        }

        public static TAuditor GetAuditor<TAuditor>(this object e, string operation)
            where TAuditor : IAuditEntity
        {
            var a = e.GetAuditor<TAuditor>();
            if (a.IsNotNull())
            {
                a.FillAudit(operation);
            }
            return a;
        }

        public static TAuditor GetAuditor<TAuditor>(this object e)
            where TAuditor : IAuditEntity
        {
            // Stays default, null for reference types, when the type does not implement IAuditor.
            TAuditor a = default(TAuditor);
            var t = Reflector.GetType(e);
            if (t.IsAssignableTo<IAuditor>())
            {
                // The auditor type is the generic argument of the IAuditor<> the type implements,
                // e.g. IAuditor<X> yields X, and it is created with a parameterless constructor.
                var auditorEntity = t.TryGetElementType(typeof(IAuditor<>));
                //array de objetos de tamanho zero: quer dizer que este construtor não exige parâmetros.
                a = (TAuditor)Reflector.CreateInstance(auditorEntity, new object[0]);
            }

            return a;
        }

        public static void ProcessLog(string operation, object detail = null)
        {
            var process = IoC.TryResolve<IAuditProcess>();

            // Nothing is logged when no IAuditProcess is resolved; the logger type is closed over
            // the runtime type of the resolved process.
            if (process.IsNotNull())
            {
                var ps = process.GetType();
                var o = IoC.Resolve(typeof(IAuditProcessLogger<>).MakeGenericType(ps));
                Reflector.InvokeMethod(o, "Log", operation, detail);
            }
        }

        public static void ProcessLog<T>(string operation, object detail = null)
            where T : IAuditProcess
        {
            // Unlike the overload above, this uses T directly and resolves no process instance.
            var process = typeof(T);
            var o = IoC.Resolve(typeof(IAuditProcessLogger<>).MakeGenericType(process));
            Reflector.InvokeMethod(o, "Log", operation, detail);
        }

        public static void Log(EnumAuditOperationType type, object entity, object oldEntity = null)
        {
            Log(type.GetDescription(), entity, oldEntity);
        }
        
        public static void Log(string operation, object entity, object oldEntity = null)
        {
            // A null entity throws here before anything is filled.
            var type = entity.GetType();

            entity.FillAudit(operation);

            if (type.IsAssignableTo<IAuditor>())
            {
                var auditorEntity = type.TryGetElementType(typeof(IAuditor<>));

                // Register wins if the auditor type implements both interfaces; history loggers
                // never receive the old entity.
                if (auditorEntity.IsAssignableTo<IAuditRegister>())
                {
                    var o = IoC.Resolve(typeof(IAuditRegisterLogger<>).MakeGenericType(type));
                    Reflector.InvokeMethod(o, "Log", operation, entity, oldEntity);
                }
                else if (auditorEntity.IsAssignableTo<IAuditHistory>())
                {
                    var o = IoC.Resolve(typeof(IAuditHistoryLogger<>).MakeGenericType(type));
                    Reflector.InvokeMethod(o, "Log", operation, entity);
                }
            }
        }

        public static EnumAuditOperationType GetOperationType(this DbEntityEntry entry)
        {
            // Detached, Unchanged and any other state return None.
            var oper = EnumAuditOperationType.None;

            switch (entry.State)
            {
                case System.Data.Entity.EntityState.Added:
                    oper = EnumAuditOperationType.Insert;
                    break;
                case System.Data.Entity.EntityState.Deleted:
                    oper = EnumAuditOperationType.Delete;
                    break;
                case System.Data.Entity.EntityState.Detached:
                    break;
                case System.Data.Entity.EntityState.Modified:
                    oper = EnumAuditOperationType.Update;
                    // For soft-deletable entities the IsExcluido flag overrides Update: false to
                    // true gives Delete, true to false gives Restore, unchanged stays Update.
                    if (entry.Entity.GetType().IsAssignableTo<IDelEntity>())
                    {
                        var oldDel = entry.OriginalValues.GetValue<bool>("IsExcluido");
                        var newDel = entry.CurrentValues.GetValue<bool>("IsExcluido");
                        if (!oldDel && newDel)
                        {
                            oper = EnumAuditOperationType.Delete;
                        }
                        else if (oldDel && !newDel)
                        {
                            oper = EnumAuditOperationType.Restore;
                        }
                    }
                    break;
                case System.Data.Entity.EntityState.Unchanged:
                    break;
                default:
                    break;
            }

            return oper;
        }
    }
}
