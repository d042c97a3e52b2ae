/*
 * Loads one payslip XML document from a path, reads its CLIENTE node into a client object, and
 * answers employee searches against the DADOSPESSOAIS nodes under /HOLLERITH/FUNCIONARIO. Each
 * search replaces the stored result list, which Count and RecuperaHollerithPesquisa then read. A
 * search must run before either of them, because only the Load methods set that list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Xsl;

using classRHWEB.XML.XMLRhWebHollerith.Common;
using PRIDEMEX.General.Error;

namespace classRHWEB.XML.XMLRhWebHollerith {
    public class XMLRhWebHollerith {
        List<XMLHollerith> _hollerithCollection;
        string _xmlPath;
        XmlDocument _xmlDoc;

        classRHWEB.XML.XMLCommon.XMLRhWebCliente _Cliente;

        public XMLRhWebHollerith(string XMLPath)
        {
            _xmlPath = XMLPath;

            XmlDocument hollerithXmlDoc = null;

            try
            {
                hollerithXmlDoc = new XmlDocument();
                hollerithXmlDoc.Load(XMLPath);
                _xmlDoc = hollerithXmlDoc;

                // The client node is read only here, so the Cliente property returns this one
                // object for as long as the instance exists.
                LoadXMLCliente();
            }
            catch (Exception )
            {

                throw;
            }
        }

        private void LoadXMLCliente()
        {
            XmlNode oNode = _xmlDoc.SelectNodes("/HOLLERITH/CLIENTE")[0];
            _Cliente = new classRHWEB.XML.XMLCommon.XMLRhWebCliente(oNode);
        }

        private void LoadHollerithList(XmlNodeList nl) { 
            List<XMLHollerith> lstNode = new List<XMLHollerith>();

            foreach (XmlNode node in nl)
            {
                lstNode.Add(new XMLHollerith(node));
            }

            _hollerithCollection = lstNode;
        }

        private void LoadHollerithList(XmlNode x) {
            List<XMLHollerith> lstNode = new List<XMLHollerith>();
            lstNode.Add(new XMLHollerith(x));
            _hollerithCollection = lstNode;
        }

        /// <summary>
        /// Quotes a value as an XPath string literal so it can go inside a predicate. It uses
        /// single quotes when the value has none, and double quotes when it has single but no
        /// double quotes. Otherwise it builds a concat() that emits each single quote as a
        /// double-quoted piece, so a'b"c gives concat('a', "'", 'b"c'). A null value becomes ''.
        /// </summary>
        private static string XPathLiteral(string value)
        {
            if (value == null) value = "";
            if (!value.Contains("'")) return "'" + value + "'";
            if (!value.Contains("\"")) return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }

        public void PesquisarPorCliente(int codigoCliente)
        {
            try
            {
                // The key is an int, so it goes in unquoted and is compared to the chave attribute
                // as a number.
                XmlNodeList oNodeList = _xmlDoc.SelectNodes("/HOLLERITH/FUNCIONARIO/DADOSPESSOAIS[@chave=" + codigoCliente.ToString() + "]");
                LoadHollerithList(oNodeList);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public void PesquisarPorClienteCPF(string cpf)
        {
            // number() converts the quoted CPF, and the CPF element is then compared numerically,
            // so "012" matches a CPF of 12. A value that is not numeric gives NaN and matches
            // nothing.
            XmlNodeList oNodeList = _xmlDoc.SelectNodes("/HOLLERITH/FUNCIONARIO/DADOSPESSOAIS[CPF=number(" + XPathLiteral(cpf) + ")]");
            LoadHollerithList(oNodeList);
        }

        public void PesquisarPorClienteLogin(string Login)
        {
            XmlNodeList oNodeList = _xmlDoc.SelectNodes("/HOLLERITH/FUNCIONARIO/DADOSPESSOAIS[@login=" + XPathLiteral(Login) + "]");
            LoadHollerithList(oNodeList);
            ErrorTrap eTrap = new ErrorTrap();
            // After the search, the selected path with the login as given is written to the error
            // log as a trace entry.
            eTrap.ErrTrap(new Exception("Selecionando o seguinte nó:/HOLLERITH/FUNCIONARIO/DADOSPESSOAIS[@login='" + Login + "']"), "XMLRhWebHollerith");
        }

        public classRHWEB.XML.XMLCommon.XMLRhWebCliente Cliente { 
            get { return _Cliente; }
        }

        public int Count() { return _hollerithCollection.Count; }

        public System.Collections.ObjectModel.ReadOnlyCollection<XMLHollerith> RecuperaHollerithPesquisa()
        {
            return _hollerithCollection.AsReadOnly();
        }
    }
}
