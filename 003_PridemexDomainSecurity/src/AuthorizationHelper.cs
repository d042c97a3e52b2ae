/*
 * Static entry points that resolve whichever IAuthorization is registered in the container. When
 * none is registered they fall back to defaults: no system is available, the list is empty and the
 * parameter is blank.
 */
using System.Linq;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Security
{
	public static class AuthorizationHelper
	{
		public static bool IsSistemaDisponivel(string sistema)
		{
			var builder = IoC.TryResolve<IAuthorization>();
			// Each listed code is matched with EquivalentTo. With Authorization registered,
			// IsSistemaDisponivel("IPTU") is true.
			return builder.IsNotNull() && builder.ListarSistemaDisponiveis().Any(x => x.EquivalentTo(sistema));
		}

		public static string[] ListarSistemaDisponiveis()
		{
			var builder = IoC.TryResolve<IAuthorization>();
			return builder.IsNotNull() ? builder.ListarSistemaDisponiveis() : Enumerable.Empty<string>().ToArray();
		}

		public static PridemexParam ObterParametro(string codCliente)
		{
			var builder = IoC.TryResolve<IAuthorization>();
			return builder.IsNotNull() ? builder.ObterParametro(codCliente) : new PridemexParam();
		}
	}
}
