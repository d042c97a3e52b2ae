/*
 * Holds one contract row as plain settable properties, and the empty constructor lets code create
 * it blank and fill the fields afterwards.
 */
using System;

namespace Pridemex.PortalTransparencia.Report.Model
{
    public class ContratoModel
    {
        public int Ano { get; set; }

        public int Numero { get; set; }

        public DateTime DataAssinatura { get; set; }

        public string NomeFornecedor { get; set; }

        public DateTime DataVencimento { get; set; }

        public decimal ValorTotal { get; set; }

        public ContratoModel()
        {
        }
    }
}
