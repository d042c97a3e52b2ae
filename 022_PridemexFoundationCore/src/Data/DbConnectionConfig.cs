/*
 * A database connection setting that doubles as a row of the DbConn table and as a
 * connectionString configuration entry. Column attributes map properties to table columns,
 * ConfigKey attributes name the matching configuration attributes, and DefaultValue attributes
 * supply fallbacks.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core.Configuration;

namespace Pridemex.Foundation.Core.Data
{
	[Serializable]
	[Table("DbConn")]
	[Config("connectionString")]
	public class DbConnectionConfig : IEntity, IDbConnectionConfig
	{
		/// <summary>
		/// Id has no ConfigKey, so it exists only on the table side.
		/// </summary>
		[Column("Id")]
		public int Id { get; set; }

		/// <summary>
		/// Key is read from the configuration attribute called name.
		/// </summary>
		[Column("Key")]
		[ConfigKey("name")]
		public string Key { get; set; }

		[Column("Type")]
		[ConfigKey("type")]
		[DefaultValue("SQL")]
		public string Type { get; set; }

		[Column("ServerName")]
		[DefaultValue("dbserver.example\\INSTANCE")]
		[ConfigKey("serverName")]
		public string ServerName { get; set; }

		[Column("DbName")]
		[DefaultValue("PRIDEMEX_SISTEMAS")]
		[ConfigKey("dbName")]
		public string DbName { get; set; }

		[Column("UserName")]
		[DefaultValue("AppUser")]
		[ConfigKey("userName")]
		public string UserName { get; set; }

		[Column("Password")]
		[ConfigKey("password")]
		[DefaultValue("PASSWORD_PLACEHOLDER")]
		public string Password { get; set; }
	}
}
