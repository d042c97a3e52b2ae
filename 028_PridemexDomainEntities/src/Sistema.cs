/*
 * Maps a system record to table CCSist with code, parameter abbreviation, name, description and
 * icon URL columns. Empty supplies a default system with Id 0, and Tipo derives an EnumSistema
 * value by matching each member's sigla against Codigo.
 */
using System;

using Pridemex.Foundation.Core;
using Pridemex.NewFramework;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pridemex.Domain.Entities
{
	[Serializable]
	[Table("CCSist")]
	public class Sistema : IEntity
	{
		[NotMapped]
		public static Sistema Empty
		{
			get
			{
				// A new object is built on every access, so a caller that changes it does not
				// affect later reads of Empty.
				return new Sistema
				{
					Id = 0,
					Codigo = "PRIDEMEX",
					SiglaParametro = "PRIDEMEX",
					Icone = "",
					Nome = "PRIDEMEX",
					Descricao = "Sistema PRIDEMEX"
				};
			}
		}

		#region Propriedades
		/// <summary>
		/// Obtém ou define o ID.
		/// </summary>
		[Column("IdSist")]
		public int Id { get; set; }

		/// <summary>
		/// Obtém ou define o código.
		/// </summary>
		[Column("CodSist")]
		public string Codigo { get; set; }

		/// <summary>
		/// Obtém ou define a sigla de parâmetro.
		/// </summary>
		[Column("SigPara")]
		public string SiglaParametro { get; set; }

		[Column("NomSist")]
		public string Nome { get; set; }

		[Column("DesSist")]
		public string Descricao { get; set; }

		[Column("UrlIcon")]
		public string Icone { get; set; }

		[NotMapped]
		public EnumSistema Tipo
		{
			get
			{
				// Recomputed on every read, so it follows any change to Codigo.
				return EnumHelper.GetEnumByWhere<EnumSistema>(x => x.GetSigla() == Codigo);
			}
		}
		#endregion

		#region .Construtores

		#endregion
	}
}
