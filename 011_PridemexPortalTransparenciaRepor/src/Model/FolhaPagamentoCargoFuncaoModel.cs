/*
 * Serializable row returned by IFolhaPagamentoCargoFuncaoReportQuery, keyed by CodigoCargoFuncao
 * and NomeCargoFuncao, with ValorBase, ValorLiquido and ValorBruto decimals and an int Quantidade.
 */
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Model
{
    #region Serializable

    [System.Serializable]
    public class FolhaPagamentoCargoFuncaoModel
    {
        #region Properties

        public int CodigoCargoFuncao { get; set; }
        public string NomeCargoFuncao { get; set; }
        public decimal ValorBase { get; set; }
        public decimal ValorLiquido { get; set; }
        public decimal ValorBruto { get; set; }
        public int Quantidade { get; set; }

        #endregion
    }

    #endregion
}
