/*
 * Maps a named special date or time range, with a type and a description, to the CCDataEspe table.
 * HoraFim is nullable, so a range can be stored without an end.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    [Table("CCDataEspe")]
    public class DataEspecial : IEntity, IMultiEntity, ITimeRange
    {
        #region Propriedades

        [Column("IdDataEspe")]
        public int Id { get; set; }

        [Column("DatEspeInic")]
        public DateTime HoraInicio { get; set; }

        [Column("DatEspeFim")]
        public DateTime? HoraFim { get; set; }

        [Column("NomDataEspe")]
        public String Nome { get; set; }

        [Column("DesDataEspe")]
        public String Descricao { get; set; }

        [Column("IdTipoData")]
        public EnumTipoDataEspecial Tipo { get; set; }

        #endregion

        #region Calculados

        /// <summary>
        /// Depends only on the time part of HoraInicio, never its date: when IsEmpty() holds for
        /// HoraInicio.TimeOfDay the result is null, otherwise it is HoraInicio passed through
        /// ToNDateTime.
        /// </summary>
        [NotMapped]
        public DateTime? HoraInicioReal { get { return !HoraInicio.TimeOfDay.IsEmpty() ? HoraInicio.ToNDateTime() : (DateTime?)null; } }


        [NotMapped]
        public EnumTipoAcao Acao { get; set; }

        #endregion

        #region Construtores

        public DataEspecial()
        {
        }

        #endregion
    }
}
