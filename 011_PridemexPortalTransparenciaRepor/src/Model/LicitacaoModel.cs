/*
 * Serializable row returned by ILicitacaoReportQuery, holding LicitacaoAno and DescricaoModalidade
 * as strings, the Objeto text and a DataAbertura date.
 */
using Pridemex.PortalTransparencia.Entities;
using System;

namespace Pridemex.PortalTransparencia.Report.Model
{
    #region Serializable

    [System.Serializable]
    public class LicitacaoModel
    {
        #region Properties

        public string LicitacaoAno { get; set; }
        public string DescricaoModalidade { get; set; }
        public string Objeto { get; set; }
        public DateTime DataAbertura { get; set; }

        #endregion
    }

    #endregion
}
