using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Line item of a commitment. Quantidade is text, so it is not used in arithmetic here.
    /// ValorTotal is stored, not computed from quantity and unit price.
    /// </summary>
    [Serializable()]
    public class EmpenhoItem : IEntity
    {
        public int Id { get; set; }
        /// <summary>
        /// Item.
        /// </summary>
        public string Item { get; set; }
        /// <summary>
        /// Codigo.
        /// </summary>
        public string Codigo { get; set; }
        /// <summary>
        /// Quantidade.
        /// </summary>
        public string Quantidade { get; set; }
        /// <summary>
        /// Unidade.
        /// </summary>
        public string Unidade { get; set; }
        /// <summary>
        /// Descrição.
        /// </summary>
        public string Descricao { get; set; }
        /// <summary>
        /// Valor Unitário.
        /// </summary>
        public decimal ValorUnitario { get; set; }
        /// <summary>
        /// Valor Total.
        /// </summary>
        public decimal ValorTotal { get; set; }
    }
}
