/*
 * XML record of the client: Codigo feeds registration and license computation, and the remaining
 * fields are identifying and address data carried in the parameter file.
 */
using System;
using System.Xml.Serialization;

namespace Pridemex.Domain.Security
{
	[Serializable]
	[XmlRoot(ElementName = "Cliente")]
	public class PridemexParamCliente
	{
		/// <summary>
		/// Codigo is combined with KeyA to compute the expected license, so changing it makes an
		/// existing Key fail validation.
		/// </summary>
		[XmlElement(ElementName = "Codigo")]
		public string Codigo { get; set; }

		[XmlElement(ElementName = "Tipo")]
		public int Tipo { get; set; }

		[XmlElement(ElementName = "CNPJ")]
		public string CNPJ { get; set; }

		[XmlElement(ElementName = "Nome")]
		public string Nome { get; set; }

		[XmlElement(ElementName = "CEP")]
		public string CEP { get; set; }

		[XmlElement(ElementName = "Logradouro")]
		public string Logradouro { get; set; }

		[XmlElement(ElementName = "Bairro")]
		public string Bairro { get; set; }

		[XmlElement(ElementName = "Cidade")]
		public string Cidade { get; set; }

		[XmlElement(ElementName = "Estado")]
		public string Estado { get; set; }
	}
}
