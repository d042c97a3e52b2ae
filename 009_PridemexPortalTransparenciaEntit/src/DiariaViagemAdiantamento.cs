/*
 * Serializable record tied to a fiscal year and an empenho code. It holds the responsible person,
 * the travel reason, the used and returned amounts, and a start and end date. Periodo turns those
 * two dates into one display string.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class DiariaViagemAdiantamento : IEntity
	{
		public int Id { get; set; }

		public int Exercicio { get; set; }

		public int CodigoEmpenho { get; set; }

		public DateTime DataEmissao { get; set; }

		public string CpfCnpj { get; set; }

		public string NomeResponsavel { get; set; }

		public string MotivoViagem { get; set; }

		public decimal ValorUtilizado { get; set; }

		public decimal ValorDevolvido { get; set; }

		public DateTime Inicio { get; set; }

		public DateTime Fim { get; set; }

		public string Periodo
        {
            get 
            {
                // When Fim's year is before 1950, only the start date and " - " are returned; an
                // unset DateTime (year 1) is one such case. Otherwise both dates are printed in
                // the current culture's short date format.
                return this.Inicio.ToShortDateString()+ " - " + (this.Fim.Year < 1950 ? "" : this.Fim.ToShortDateString());
            }
        }

		public string Tipo { get; set; }
	}
}
