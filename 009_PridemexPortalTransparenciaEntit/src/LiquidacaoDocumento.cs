/*
 * Serializable document linked to a liquidation code, with number, series, type, date, value and
 * description. The read-only DocumentoEstruturado property joins these into one line.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
	[Serializable]
	public class LiquidacaoDocumento : IEntity
	{
		public int Id { get; set; }

		public int CodigoLiquidacao { get; set; }

		public int LiquidaDocto { get; set; }

		public string LiquidaDoctoSerie { get; set; }

		public int LiquidaDoctoTipo { get; set; }

		public DateTime Data { get; set; }

		public decimal Valor { get; set; }

		public string Descricao { get; set; }

		public string DocumentoEstruturado 
		{
			// Null series or description print as empty text instead of throwing. The date uses
			// the current culture's short format. Valor uses N2, so 1234.5 shows as 1,234.50 under
			// en-US.
			get { return this.LiquidaDocto + "-" + this.LiquidaDoctoSerie + " tipo " + this.LiquidaDoctoTipo + " " + this.Descricao + " data " + Data.ToShortDateString() + " valor " + Valor.ToString("N2"); }
		}
	}
}
