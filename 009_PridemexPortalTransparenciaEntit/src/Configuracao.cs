using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Portal settings, stored in the PTConf table; each Column name must match the database and
    /// not the property name.
    /// </summary>
    [Serializable]
    [Table("PTConf")]
    public class Configuracao : IEntity
    {
        /// <summary>
        /// Identificação da Entidade Configuracao
        /// </summary>
        [Column("IdConf")]
        public int Id { get; set; }

        /// <summary>
        /// É Exibe Nota de Empenho na Página de Credor
        /// </summary>
        [Column("IsExibNotaEmpe")]
        public bool IsExibeNotaEmpenho { get; set; }

        /// <summary>
        /// Tipo de Instituição
        /// </summary>
        [Column("IdInstTipo")]
        public EnumInstituicaoTipo InstTipo { get; set; }

        /// <summary>
        /// Descrição da Apresentação do Portal da Transparência
        /// </summary>
        [Column("DesApre")]
        public string DescricaoApresentacao { get; set; }

        /// <summary>
        /// Descrição da Legislação de Transparência
        /// </summary>
        [Column("DesLegi")]
        public string DescricaoLegislacao { get; set; }
    }
}
