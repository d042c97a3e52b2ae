/*
 * Adds an entity id and name plus old and new value strings to the entity, operation and user
 * contracts.
 */
namespace Pridemex.Foundation.Core
{
	public interface IAuditRegister : IAudit, IAuditEntity, IAuditOp, IAuditUser
	{
		int IdEntidade { get; set; }

		string NomeEntidade { get; set; }

		string ValorAntigo { get; set; }

		string ValorNovo { get; set; }
	}
}
