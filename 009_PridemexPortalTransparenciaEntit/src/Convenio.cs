/*
 * Serializable record with nearly the same fields as Contrato, but Numero is a string and the type
 * and situation codes are long. Values therefore need conversion when moved between the two types.
 * It also has no Anexos list.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class Convenio : IEntity
	{
		public int Id { get; set; }
		public int Ano { get; set; }
		public string Numero { get; set; }
		public DateTime DataAssinatura { get; set; }
		public long TipoConvenio { get; set; }
		public string Objeto { get; set; }
		public DateTime DataInicioVigencia { get; set; }
		public DateTime DataVencimento { get; set; }
		public int CodigoFornecedor { get; set; }
		public decimal ValorTotal { get; set; }
		public long CodigoSituacao { get; set; }
		public string CNPJCPFFornecedor { get; set; }
		public string NomeFornecedor { get; set; }
		public string Situacao { get; set; }

		public string Tipo { get; set; }
	}
}
