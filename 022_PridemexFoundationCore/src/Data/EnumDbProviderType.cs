/*
 * Lists the database providers the data layer can target. Each member carries two KeyValue
 * attributes, ProviderName and ProviderType, plus a Description name, so one enum value can be
 * mapped to those strings.
 */
using System.ComponentModel;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// None is the first member with value 0, so a default or unassigned EnumDbProviderType is
    /// None. Oracle, Firebird and PostgreSQL share the same ProviderName value. Their ProviderType
    /// codes and Description names differ, so only those tell the three apart.
    /// </summary>
    public enum EnumDbProviderType
    {
        /// <summary>
        /// Atributo padrão
        /// </summary>
        [KeyValue("ProviderName", "")]
        [KeyValue("ProviderType", "")]
        [Description("NONE")]
        None,

        /// <summary>
        /// Microsoft Sql Server.
        /// </summary>
        [KeyValue("ProviderName", "System.Data.SqlClient")]
        [KeyValue("ProviderType", "SQL")]
        [Description("SQLSERVER")]
        SQLServer,

        /// <summary>
        /// Metodologia Oracle.
        /// </summary>
        [KeyValue("ProviderName", "INDEFINIDO")]
        [KeyValue("ProviderType", "ORA")]
        [Description("ORACLE")]
        Oracle,

        /// <summary>
        /// Mysql
        /// </summary>
        [KeyValue("ProviderName", "MySql.Data.MySqlClient")]
        [KeyValue("ProviderType", "MYS")]
        [Description("MYSQL")]
        MySQL,

        /// <summary>
        /// Firebird
        /// </summary>
        [KeyValue("ProviderName", "INDEFINIDO")]
        [KeyValue("ProviderType", "FRB")]
        [Description("FIREBIRD")]
        Firebird,

        /// <summary>
        /// PostgreSQL
        /// </summary>
        [KeyValue("ProviderName", "INDEFINIDO")]
        [KeyValue("ProviderType", "PGS")]
        [Description("POSTRGRESQL")]
        PostgreSQL,

        /// <summary>
        /// SQLite
        /// </summary>
        [KeyValue("ProviderName", "System.Data.SQLite")]
        [KeyValue("ProviderType", "LIT")]
        [Description("SQLITE")]
        SQLite,
    }
}
