/*
 * Implements IAuthorizationService by computing the license locally through a new Authorization
 * instance.
 */
namespace Pridemex.Domain.Security
{
	public class FakeAuthorizationService : IAuthorizationService
	{
		public string ObterLicenca(string codCliente, string keyB)
		{
			return new Authorization().ObterLicenca(codCliente, keyB);
		}
	}
}
