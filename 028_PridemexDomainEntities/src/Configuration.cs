/*
 * Holds application settings as a CCConf row: admin, site and support e-mail addresses and the
 * application URL. The Config attribute on the class and ConfigKey on each property give the names
 * ConfigHelper works with, and Instance asks that helper for the database-sourced copy.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Configuration;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    [Table("CCConf")]
    [Config("Configuration")]
    public class Configuration : IConfiguration, IConfig, IEntity
    {
        #region Properties

        [Column("IdConf")]
        public int Id { get; set; }

        /// <summary>
        /// Key is both the CodConf column and a config key, so the same property identifies the row
        /// in the table and in the helper.
        /// </summary>
        [Column("CodConf")]
        [ConfigKey("Key")]
        public string Key { get; set; }

        [Column("DesEmaiAdmi")]
        [ConfigKey("EmailAdmin")]
        public string EmailAdmin { get; set; }

        [Column("DesEmaiSite")]
        [ConfigKey("EmailSite")]
        public string EmailSite { get; set; }

        [Column("DesEmaiSupo")]
        [ConfigKey("EmailSuporte")]
        public string EmailSuporte { get; set; }

        [Column("DesAppUrl")]
        [ConfigKey("UrlAplicacao")]
        public string UrlAplicacao { get; set; }

        #endregion

        #region Constructors

        public Configuration() { }

        #endregion

        #region Methods

        /// <summary>
        /// This reads the live (database) settings through ConfigHelper, or its default when none exist, on
        /// every access.
        /// </summary>
        public static IConfiguration Instance
        {
            // EnumConfigType.DB selects the database as the source, and the result is typed as
            // IConfiguration, so callers see only the interface.
            get { return ConfigHelper.GetOrDefault<Configuration>(EnumConfigType.DB); }
        }

        #endregion
    }
}
