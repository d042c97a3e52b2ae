/*
 * Binds the generic ConfigBuilder to the domain Configuration type and adds no members.
 */
using Pridemex.Foundation.Core.Configuration;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Core
{
	public class ConfigurationBuilder : ConfigBuilder<Configuration>
	{
		
	}
}
