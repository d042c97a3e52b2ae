using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Range of years, stored in PTPeriodo with both ends as plain years.
    /// </summary>
    [Serializable]
    [Table("PTPeriodo")]
    public class Periodo : IEntity
    {
        /// <summary>
        /// Chave do período do exercício
        /// </summary>
        [Column("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Ano inicial do período
        /// </summary>
        [Column("NumAnoInicial")]
        public int AnoInicial { get; set; }

        /// <summary>
        /// Ano final do período
        /// </summary>
        [Column("NumAnoFinal")]
        public int AnoFinal { get; set; }

    }
}
