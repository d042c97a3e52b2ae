/*
 * Uses this machine's MAC address as the registration key, ignoring the client code, and checks a
 * key by comparing it with the current address.
 */
using Pridemex.NewFramework;

namespace Pridemex.Domain.Security
{
	public class MacAddressRegister : IPridemexRegister
	{
		public string Registrar(string codCliente)
		{
			var macAddress = NetworkHelper.GetMacAddress();
			return macAddress;
		}

		public bool Comparar(string codCliente, string key)
		{
			var macAddress = NetworkHelper.GetMacAddress();
			var valido = macAddress.EquivalentTo(key);
			return valido;
		}
	}
}
