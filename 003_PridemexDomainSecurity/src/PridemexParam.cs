/*
 * XML-serialized parameter record holding client data, licensed systems, two keys, timestamps and
 * a status. PridemexParamBuilder decrypts it from a file, validates it and writes it back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Security
{
	[Serializable]
	[XmlRoot(ElementName = "Parametro")]
	public class PridemexParam
	{
		/// <summary>
		/// Holds the SHA-512 hash of KeyA joined to the license key. Licenciar sets it and
		/// ValidateKey recomputes and compares it.
		/// </summary>
		[Description("Key")]
		[XmlElement(ElementName = "Key")]
		public string Key { get; set; }

		/// <summary>
		/// Holds the machine registration value from IPridemexRegister.Registrar. ValidateKeyA
		/// compares it with the current machine.
		/// </summary>
		[Description("KeyA")]
		[XmlElement(ElementName = "KeyA")]
		public string KeyA { get; set; }

		[Description("Data de Geração")]
		[XmlElement(ElementName = "DataCriacao")]
		public DateTime DataCriacao { get; set; }

		[Description("Data de Atualização")]
		[XmlElement(ElementName = "DataAtualizacao")]
		public DateTime DataAtualizacao { get; set; }

		[Description("Situação")]
		[XmlElement(ElementName = "Situacao")]
		public EnumSituacaoPridemexParam Situacao { get; set; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private PridemexParamCliente _cliente;
		[XmlElement("Cliente")]
		[CheckNull]
		public PridemexParamCliente Cliente
		{
			get { return _cliente; }
			set { _cliente = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<PridemexParamSistema> _sistemas;
		/// <summary>
		/// Serializes as a Sistemas element with one Sistema child per entry. ValidarSistema looks
		/// entries up by Codigo.
		/// </summary>
		[XmlArray(ElementName = "Sistemas")]
		[XmlArrayItem("Sistema")]
		[CheckNull]
		public List<PridemexParamSistema> Sistemas
		{
			get { return _sistemas; }
			set { _sistemas = value; }
		}
	}
}
