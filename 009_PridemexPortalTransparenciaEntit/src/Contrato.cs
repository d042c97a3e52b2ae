/*
 * Serializable record made only of auto-properties: year and number, the signing and validity
 * dates, the supplier code, CNPJ/CPF and name, and the total value. It holds situation and type
 * twice, once as integer codes and once as text. It also carries a list of Anexo attachments.
 */
using Pridemex.Foundation.Core;
using System;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class Contrato : IEntity
	{
		public int Id { get; set; }
		public int Ano { get; set; }
		public int Numero { get; set; }
		public DateTime DataAssinatura { get; set; }
		public int TipoContrato { get; set; }
		public string Objeto { get; set; }
		public DateTime DataInicioVigencia { get; set; }
		public DateTime DataVencimento { get; set; }
		public int CodigoFornecedor { get; set; }
		public decimal ValorTotal { get; set; }
		public int CodigoSituacao { get; set; }
		public string CNPJCPFFornecedor { get; set; }
		public string NomeFornecedor { get; set; }
		public string Situacao { get; set; }

		public string Tipo { get; set; }

		/// <summary>
		/// The list is not initialised here, so Anexos stays null until a caller assigns one.
		/// </summary>
		public IList<Anexo> Anexos { get; set; }
	}
}
