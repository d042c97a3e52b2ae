/*
 * Adds an Auditado string and a DataAuditoria date to IAudit.
 */
using System;

namespace Pridemex.Foundation.Core
{
	public interface IAuditUser : IAudit
	{
		string Auditado { get; set; }

		DateTime DataAuditoria { get; set; }
	}
}
