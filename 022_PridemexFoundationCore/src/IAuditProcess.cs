/*
 * Joins the entity, operation and user audit contracts and adds an InfoAuditoria string.
 */
namespace Pridemex.Foundation.Core
{
	public interface IAuditProcess : IAudit, IAuditEntity, IAuditOp, IAuditUser
	{
		string InfoAuditoria { get; set; }
	}
}
