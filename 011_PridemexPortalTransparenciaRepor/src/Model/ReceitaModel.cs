/*
 * Row shapes for the receita reports: ReceitaModel, the one returned by IReceitaReportQuery, plus
 * ReceitaDividaAtivaModel and ReceitaCreditoTributarioModel, all three with the same long Ficha
 * and Codigo, a Descricao, and ValorOrcado, ValorLancado and ValorArrecadado decimals.
 * ReceitaExtraorcamentariaModel drops ValorOrcado and ValorLancado and keeps only ValorArrecadado.
 * None of these classes inherits from another, so a property added to one is not added to the
 * others and each must be changed on its own.
 */
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Model
{
    public class ReceitaDividaAtivaModel
    {
        #region Properties

        public long Ficha { get; set; }
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal ValorOrcado { get; set; }
        public decimal ValorLancado { get; set; }
        public decimal ValorArrecadado { get; set; }

        #endregion
    }

    public class ReceitaCreditoTributarioModel
    {
        #region Properties

        public long Ficha { get; set; }
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal ValorOrcado { get; set; }
        public decimal ValorLancado { get; set; }
        public decimal ValorArrecadado { get; set; }

        #endregion
    }

    public class ReceitaExtraorcamentariaModel
    {
        #region Properties

        public long Ficha { get; set; }
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal ValorArrecadado { get; set; }

        #endregion
    }

    public class ReceitaModel
    {
        #region Properties

        public long Ficha { get; set; }
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal ValorOrcado { get; set; }
        public decimal ValorLancado { get; set; }
        public decimal ValorArrecadado { get; set; }

        #endregion
    }
}
