/*
 * Message kinds passed to IBuilderResult by the aspects, each with a display string and an
 * upper-case Description; Indefinido is 0 and the default.
 */
using Pridemex.NewFramework;
using System.ComponentModel;

namespace Pridemex.Foundation.Core
{
	public enum EnumTipoResultado
	{
		[DisplayString("Indefinido")]
		[Description("INDEFINIDO")]
		Indefinido,
		[DisplayString("Sucesso")]
		[Description("SUCESSO")]
		Sucesso,
		[DisplayString("Informação")]
		[Description("INFORMACAO")]
		Info,
		[DisplayString("Alerta")]
		[Description("ALERTA")]
		Alerta,
		[DisplayString("Erro")]
		[Description("ERRO")]
		Erro
	}
}
