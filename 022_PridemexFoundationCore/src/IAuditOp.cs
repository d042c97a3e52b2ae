/*
 * Combines IAudit and IAuditUser and adds an OperacaoAuditoria string.
 */
namespace Pridemex.Foundation.Core
{
	public interface IAuditOp : IAudit, IAuditUser
	{
		string OperacaoAuditoria { get; set; }
	}
}
