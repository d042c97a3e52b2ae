/*
 * Holds per-user configuration read from the CCUsuaConf table, where each property carries both a
 * Column attribute naming its database column and a ConfigKey whose text matches the property name
 * exactly. The class implements IUsuarioConfig, so code that works against that interface can use
 * a database row as its settings source. The properties hold values only; in this code they check
 * no range and have no link to one another.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Configuration;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pridemex.Domain.Entities
{
	[Table("CCUsuaConf")]
	[Serializable]
	public class UsuarioDbConfig : IEntity, IUsuarioConfig
	{
		[Column("IdUsuaConf")]
		public int Id { get; set; }

		/// <summary>
		/// Key maps to the string column CodUsuaConf, and its ConfigKey is "Key", following the
		/// same pattern as the other properties, so renaming a property without updating its
		/// ConfigKey string breaks that match.
		/// </summary>
		[ConfigKey("Key")]
		[Column("CodUsuaConf")]
		public string Key { get; set; }

		[ConfigKey("IsSomenteCadastroPorAdmin")]
		[Column("IsSomeCadaAdmiUsuaConf")]
		public bool IsSomenteCadastroPorAdmin { get; set; }

		[ConfigKey("IsRequerEmail")]
		[Column("IsRequEmaiUsuaConf")]
		public bool IsRequerEmail { get; set; }

		[ConfigKey("IsHabilitaHistoricoSenha")]
		[Column("IsHabiHistSenhUsuaConf")]
		public bool IsHabilitaHistoricoSenha { get; set; }

		[ConfigKey("QtdHistoricoSenha")]
		[Column("QtdHistSenhUsuaConf")]
		public int QtdHistoricoSenha { get; set; }

		[ConfigKey("IsLoginPorEmail")]
		[Column("IsLogiEmaiUsuaConf")]
		public bool IsLoginPorEmail { get; set; }

		[ConfigKey("TamanhoSenha")]
		[Column("ValTamaSenhUsuaConf")]
		public int TamanhoSenha { get; set; }

		[ConfigKey("FormatoSenha")]
		[Column("DesFormSenhUsuaConf")]
		public string FormatoSenha { get; set; }

		[ConfigKey("IsPermiteRecuperarSenha")]
		[Column("IsPermRecuSenhUsuaConf")]
		public bool IsPermiteRecuperarSenha { get; set; }

		[ConfigKey("IsRequerVerificacaoSenha")]
		[Column("IsRequVeriSenhUsuaConf")]
		public bool IsRequerVerificacaoSenha { get; set; }

		[ConfigKey("IsRequerPerguntaResposta")]
		[Column("IsRequPergRespUsuaConf")]
		public bool IsRequerPerguntaResposta { get; set; }

		[ConfigKey("IsBloqueiaUsuario")]
		[Column("IsBloqUsuaConf")]
		public bool IsBloqueiaUsuario { get; set; }

		/// <summary>
		/// QtdTentativaFalhaSenha and TempoBloqueio are ints that default to 0 on a new object.
		/// </summary>
		[ConfigKey("QtdTentativaFalhaSenha")]
		[Column("QtdTentFalhSenhUsuaConf")]
		public int QtdTentativaFalhaSenha { get; set; }

		[ConfigKey("TempoBloqueio")]
		[Column("ValTempBloqUsuaConf")]
		public int TempoBloqueio { get; set; }

		[ConfigKey("IsPermiteResetarSenha")]
		[Column("IsPermReseSenhUsuaConf")]
		public bool IsPermiteResetarSenha { get; set; }

		[ConfigKey("FrequenciaResetarSenha")]
		[Column("QtdReseSenhUsuaConf")]
		public int FrequenciaResetarSenha { get; set; }

		[ConfigKey("IsUsuarioCustom")]
		[Column("IsUsuaCust")]
		public bool IsUsuarioCustom { get; set; }
	}
}
