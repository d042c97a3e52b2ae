/*
 * XML entry for one licensed system: its code, version, expiry date and status, looked up by
 * Codigo.
 */
using System;
using System.Xml.Serialization;

namespace Pridemex.Domain.Security
{
	[Serializable]
	[XmlRoot(ElementName = "Sistema")]
	public class PridemexParamSistema
	{
		[XmlElement(ElementName = "Codigo")]
		public string Codigo { get; set; }

		[XmlElement(ElementName = "Versao")]
		public string Versao { get; set; }

		[XmlElement(ElementName = "DataVencimento")]
		public DateTime DataVencimento { get; set; }

		[XmlElement(ElementName = "Situacao")]
		public EnumSituacaoPridemexParamSistema Situacao { get; set; }
	}
}
