/*
 * Flags with values 0, 1, 2 and 4; Adicionado|Alterado gives 3.
 */
using System;

namespace Pridemex.Foundation.Core
{
	[Flags]
	public enum EnumTipoAcao
	{
		Nenhuma,
		Adicionado,
		Alterado,
		Excluido = 4
	}
}
