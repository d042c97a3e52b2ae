/*
 * Entity mapped to table PTPara that stores one parameter: its EnumTipoParametro kind in column
 * IdTipoPara and its value as free text in ValPara.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    [Table("PTPara")]
    public class Parametro : IEntity
	{
		[Column("IdPara")]
		public int Id { get; set; }

		/// <summary>
		/// Entity Framework stores this enum as its underlying numeric value.
		/// </summary>
		[Column("IdTipoPara")]
		public EnumTipoParametro Tipo { get; set; }

		[Column("ValPara")]
		public string Valor { get; set; }
	}
}
