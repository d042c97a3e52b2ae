/*
 * Serializable row returned by IFolhaPagamentoReportQuery, combining a servidor's code, name and
 * DataAdmissao with departamento and cargo codes and names, and ValorBase, ValorLiquido and
 * ValorBruto decimals.
 */
using Pridemex.PortalTransparencia.Entities;
using System;

namespace Pridemex.PortalTransparencia.Report.Model
{
    #region Serializable

    [System.Serializable]
    public class FolhaPagamentoModel
    {
        #region Properties

        public int CodigoServidor { get; set; }
        public string NomeServidor { get; set; }
        public DateTime DataAdmissao { get; set; }
        public int CodigoDepartamento { get; set; }
        public string DescricaoDepartamento { get; set; }
        public int CodigoCargoFuncao { get; set; }
        public string NomeCargoFuncao { get; set; }
        public decimal ValorBase { get; set; }
        public decimal ValorLiquido { get; set; }
        public decimal ValorBruto { get; set; }

        #endregion
    }

    #endregion
}
