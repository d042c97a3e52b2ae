/*
 * Contract for database connection settings: server type, server, database and credentials, on top
 * of IConfig.
 */
using System;
using Pridemex.Foundation.Core.Configuration;

namespace Pridemex.Foundation.Core.Data
{
	public interface IDbConnectionConfig : IConfig
	{
		string Type { get; set; }

		string ServerName { get; set; }

		string DbName { get; set; }

		string UserName { get; set; }

		string Password { get; set; }
	}
}
