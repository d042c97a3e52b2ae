using System;
using System.Runtime.Serialization;

namespace Pridemex.Framework.Base
{
	#region Resultado

	#region enum StatusResultado

	/// <summary>
	/// Enum que representa os status do Resultado.
	/// </summary>
	[DataContract]
	public enum StatusResultado : int
	{
		[EnumMember(Value = "SUCESSO")]
		SUCESSO = 0,
		[EnumMember(Value = "FALHA")]
		FALHA = 1,
	}

	#endregion

	#endregion
}
