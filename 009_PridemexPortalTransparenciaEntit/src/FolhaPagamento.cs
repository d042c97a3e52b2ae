/*
 * Serializable payroll row for one fiscal year and servant code. It copies the department and
 * position codes together with their texts, and holds the admission date and a quantity. It also
 * stores base, net, gross and advance amounts; nothing here derives one amount from another.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class FolhaPagamento : IEntity
	{
		public int Id { get; set; }

		public int Exercicio { get; set; }

		public int CodigoServidor { get; set; }

		public string NomeServidor { get; set; }

		public DateTime DataAdmissao { get; set; }

		public int CodigoDepartamento { get; set; }

		public string DescricaoDepartamento { get; set; }

		public int CodigoCargoFuncao { get; set; }

		public string NomeCargoFuncao { get; set; }

		public int Quantidade { get; set; }

		public decimal ValorBase { get; set; }

		public decimal ValorLiquido { get; set; }

		public decimal ValorBruto { get; set; }

		public decimal ValorAdiantamento { get; set; }
	}
}
