/*
 * Revenue entry for one exercise and entity over a date range, holding budgeted, launched,
 * cancelled and monthly amounts.
 */
using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable()]
    public class Receita : IEntity
    {
        public int Id { get; set; }
        public int Exercicio { get; set; }
        public int Entidade { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public EnumTipoReceita TipoReceita { get; set; }
        public long Ficha { get; set; }
        public string DescricaoFicha { get; set; }
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal ValorOrcado { get; set; }
        public decimal ValorLancado { get; set; }
        public decimal ValorCancelado { get; set; }
        public decimal ValorMes { get; set; }

        /// <summary>
        /// Collected amount equals the monthly value minus cancellations: ValorMes 1000.00 with
        /// ValorCancelado 150.00 gives 850.00. It goes negative when cancellations exceed the
        /// monthly value.
        /// </summary>
        public decimal ValorArrecadado
        {
            get
            { return this.ValorMes - this.ValorCancelado; }
        }
    }
}
