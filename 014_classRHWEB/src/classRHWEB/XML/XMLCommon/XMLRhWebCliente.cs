/*
 * Wraps an XML node that describes a client and, on construction, copies the text of six child
 * elements (NOME, ENDERECO, CIDADE, ESTADO, CNPJ and IE) into string properties.
 */
using System.Xml;

namespace classRHWEB.XML.XMLCommon
{
	/// <summary>
	/// Summary description for XMLRhWebCliente.
	/// </summary>
	public class XMLRhWebCliente
	{
		private XmlNode _xmlNode;
	
		private string _nome;
		private string _endereco;
		private string _cidade;
		private string _estado;
		private string _cnpj;
		private string _ie;
	
		public XMLRhWebCliente(XmlNode x)
		{
			this._xmlNode = x;
			this.LoadXMLData();
		}
	
		/// <summary>
		/// Reads each child's InnerText once. A missing child makes the indexer return null, so the
		/// InnerText access throws NullReferenceException. Setting a property later changes only
		/// the field, not the node.
		/// </summary>
		private void LoadXMLData()
		{
			this.nome = _xmlNode["NOME"].InnerText;
			this.endereco = _xmlNode["ENDERECO"].InnerText;
			this.cidade = _xmlNode["CIDADE"].InnerText;
			this.estado = _xmlNode["ESTADO"].InnerText;
			this.cnpj = _xmlNode["CNPJ"].InnerText;
			this.ie = _xmlNode["IE"].InnerText;
		}
	
		public string nome
		{
			get { return this._nome;}
			set {this._nome = value;}
		}
		public string endereco
		{
			get { return this._endereco;}
			set {this._endereco = value;}
		}
		public string cidade
		{
			get { return this._cidade;}
			set {this._cidade = value;}
		}
		public string estado
		{
			get { return this._estado;}
			set {this._estado = value;}
		}
		public string cnpj
		{
			get { return this._cnpj;}
			set {this._cnpj = value;}
		}
		public string ie
		{
			get { return this._ie;}
			set {this._ie = value;}
		}
	}
}
