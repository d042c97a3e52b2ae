/*
 * Audit contract that adds a long IdLog to IAudit.
 */
namespace Pridemex.Foundation.Core
{
	public interface IAuditEntity : IAudit
	{
		long IdLog { get; set; }
	}
}
