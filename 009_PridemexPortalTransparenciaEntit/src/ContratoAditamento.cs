/*
 * Plain data record keyed by year, number and a sequence, with its dates, added term and value,
 * and the resulting total. It also holds protocol and request pairs of year and number. Unlike
 * most entities in this namespace, it has no Serializable attribute.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
	public class ContratoAditamento : IEntity
	{
		public int Id { get; set; }
		public int Ano { get; set; }
		public int Numero { get; set; }
		public int Sequencia { get; set; }
		public DateTime DataAditamento { get; set; }
		public DateTime DataInicio { get; set; }
		public DateTime DataFinal { get; set; }
		public int TipoAditamento { get; set; }
		public string Referencia { get; set; }
		public string Objeto { get; set; }
		public string Observacao { get; set; }
		public int PrazoAditado { get; set; }
		public decimal ValorAditado { get; set; }
		public decimal ValorTotal { get; set; }
		public int AnoProtocolo { get; set; }
		public int NumeroProtocolo { get; set; }
		public string Justificativa { get; set; }
		public int AnoPedido { get; set; }
		public int NumeroPedido { get; set; }
	}
}
