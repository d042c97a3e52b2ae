/*
 * Keeps a per-client key in the Windows registry through PridemexRegistroBuilder. Registrar
 * creates and saves a GUID-type token the first time it finds no key, while Comparar only reads
 * and compares.
 */
using Pridemex.NewFramework;

namespace Pridemex.Domain.Security
{
	public class WinRegRegister : IPridemexRegister
	{
		public string Registrar(string codCliente)
		{
			var builder = new PridemexRegistroBuilder(EnumPridemexRegistroType.WinRegistry, codCliente);
			var chave = builder.ObterChave();
			if (chave.Chave.IsEmpty())
			{
				chave.Chave = TokenHelper.Create(EnumTokenType.Guid, codCliente);
				builder.GravarChave(chave);
			}

			return chave.Chave;
		}

		public bool Comparar(string codCliente, string key)
		{
			var builder = new PridemexRegistroBuilder(EnumPridemexRegistroType.WinRegistry, codCliente);
			var chave = builder.ObterChave();
			var valido = chave.Chave.EquivalentTo(key);
			return valido;
		}
	}
}
