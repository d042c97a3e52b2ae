using System.ComponentModel;

namespace Pridemex.Foundation.Core
{
	///<summary>Operações do log de auditoria de alteração de dados</summary>
	public enum EnumAuditOperationType
	{
		///<summary>Nenhuma</summary>
		[Description ("NENHUM")]
		None = 0,
		///<summary>Adicionado</summary>
		[Description ("INSERIR")] 
		Insert = 1,
		///<summary>Alterado</summary>
		[Description ("ALTERAR")] 
		Update = 2,
		///<summary>Excluido</summary>
		[Description ("EXCLUIR")] 
		Delete = 3,
		///<summary>Recuperado</summary>
		[Description ("RESTAURAR")] 
		Restore = 4
	}
}
