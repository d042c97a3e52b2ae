using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Audit log entry written to PTLog, one per change to a record.
    /// </summary>
    [Serializable]
    [Table("PTLog")]
    public class Log : IEntity
    {
        /// <summary>
        /// Identificador da entidade Log
        /// </summary>
        [Column("IdLog")]
        public int Id { get; set; }

        /// <summary>
        /// Nome do Usuário que logou no portal
        /// </summary>
        [Column("NomUsuario")]
        public string NomUsuario { get; set; }

        /// <summary>
        /// Nome da Tabela que sofreu alteração
        /// </summary>
        [Column("NomTabela")]
        public string NomTabela { get; set; }

        /// <summary>
        /// Id do Registro alterado em alguma Tabela
        /// </summary>
        [Column("IdRegistro")]
        public int IdRegistro { get; set; }

        /// <summary>
        /// Icone do Registro Alterado em alguma Tabela
        /// </summary>
        [Column("DesEvento")]
        public string DesEvento { get; set; }

        /// <summary>
        /// Data onde ocorreu a mudança no sistema
        /// </summary>
        [Column("DatLog")]
        public DateTime DatLog { get; set; }

        /// <summary>
        /// Descrição do que ocorreu na mudança
        /// </summary>
        [Column("DesLog")]
        public string DesLog { get; set; }
    }
}
