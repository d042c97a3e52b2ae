/*
 * Supplies a fixed list of licensable system codes, an empty parameter object, and the expected
 * license key for a client.
 */
using System.Linq;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Security
{
	public class Authorization : IAuthorization
	{
		public string[] ListarSistemaDisponiveis()
		{
			var sistemasDisponiveis = "ALMO,COMP,FOLH,ISS,IPTU,SANE,FAED,BIBL,SAUD,LEIS,FROT,CEMI,PROT,OUVI,PATR,CONT,OBRA,PREV,EDUC,PORT".SplitWith(",").ToArray();
			return sistemasDisponiveis;
		}

		public PridemexParam ObterParametro(string codCliente)
		{
			var parametro = new PridemexParam();
			return parametro;
		}

		public string ObterLicenca(string codCliente, string keyB)
		{
			// The key is an HMAC-MD5 of the client code with keyB appended, keyed by a constant
			// string, so it depends only on those two inputs.
			var keyC = KeyHashCrypto.EncryptTo(EnumKeyHashCryptoType.HMACMD5, codCliente + keyB, "KEY_HASH_SECRET_PLACEHOLDER");
			return keyC;
		}
	}
}
