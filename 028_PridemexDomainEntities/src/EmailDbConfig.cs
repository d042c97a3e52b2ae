/*
 * Holds SMTP settings (server, port, account name and password) as a CCEmaiConf row. Each property
 * carries a ConfigKey name for the configuration helper, and the class serves both IEmailConfig
 * and IMailConfig.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Configuration;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    [Table("CCEmaiConf")]
    public class EmailDbConfig : IEntity, IEmailConfig, IMailConfig, IConfig
    {
        #region Properties

        [Column("IdEmaiConf")]
        public int Id { get; set; }

        [Column("CodEmaiConf")]
        [ConfigKey("Key")]
        public string Key { get; set; }

        [Column("NomServSmtp")]
        [ConfigKey("ServidorSmtp")]
        [Description("Servidor SMPT")]
        public string ServidorSmtp { get; set; }

        /// <summary>
        /// PortaSmtp is a non-nullable Int32, so an instance built with the parameterless
        /// constructor reports port 0 until a value is assigned or loaded.
        /// </summary>
        [Column("NumPortSmtp")]
        [ConfigKey("PortaSmtp")]
        [Description("Porta SMTP")]
        public Int32 PortaSmtp { get; set; }

        [Column("NomUsuaEmai")]
        [ConfigKey("Usuario")]
        [Description("Usuário de Email")]
        public string Usuario { get; set; }

        [Column("SenUsuaEmai")]
        [ConfigKey("Senha")]
        [Description("Senha do Email")]
        public string Senha { get; set; }

        #endregion

        #region Constructors

        public EmailDbConfig()
        {
        }

        #endregion
    }
}
