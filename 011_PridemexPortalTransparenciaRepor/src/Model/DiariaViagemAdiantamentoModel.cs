/*
 * Holds one travel allowance or advance row as plain settable properties, with the amounts kept as
 * decimal values.
 */
using System;

namespace Pridemex.PortalTransparencia.Report.Model
{
    public class DiariaViagemAdiantamentoModel
    {
        public int Exercicio { get; set; }

        public int CodigoEmpenho { get; set; }

        public DateTime DataEmissao { get; set; }

        public string CpfCnpj { get; set; }

        public string NomeResponsavel { get; set; }

        public string MotivoViagem { get; set; }

        public decimal ValorUtilizado { get; set; }

        public decimal ValorDevolvido { get; set; }

        /// <summary>
        /// Periodo and Tipo are free strings, so whatever text the query assigns is kept as it is,
        /// with no check.
        /// </summary>
        public string Periodo { get; set; }

        public string Tipo { get; set; }

        public DiariaViagemAdiantamentoModel()
        {
        }
    }
}
