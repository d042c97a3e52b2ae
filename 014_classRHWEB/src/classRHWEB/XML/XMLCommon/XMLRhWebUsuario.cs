/*
 * Reads an employee's personal record from the child elements of one XML node into typed
 * properties. The constructor stores the node and parses it at once, so the properties show the
 * XML only as it was at construction. Later setter calls change only this object, not the node.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace classRHWEB.XML.XMLCommon
{
    public class XMLRhWebUsuario
    {
        private XmlNode _xmlNode;

        int _codigo;
        string _nome;
        DateTime _datanasc;
        string _cpf;
        int _cbo;
        string _cargo;
        string _local;
        string _depto;
        string _setor;
        string _secao;
        string _matricula;

        public XMLRhWebUsuario(XmlNode x)
        {
            _xmlNode = x;
            LoadData();
        }

        void LoadData()
        {
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.GetCultureInfo("pt-br");
            // CODIGO, NOME, DATANASC and CPF are required: if one is missing, the indexer returns
            // null and the constructor throws.
            codigo = Convert.ToInt32(_xmlNode["CODIGO"].InnerText);
            nome = _xmlNode["NOME"].InnerText;
            // Dates are read with the pt-br culture, day first, so 03/04/1990 becomes 3 April
            // 1990.
            datanasc = Convert.ToDateTime(_xmlNode["DATANASC"].InnerText, ci);
            cpf = _xmlNode["CPF"].InnerText;

            // The optional elements below keep their defaults when absent: cbo stays 0, also when
            // CBO is empty, and the strings stay null.
            if (_xmlNode["CBO"] != null && !string.IsNullOrEmpty(_xmlNode["CBO"].InnerText)) { cbo = Convert.ToInt32(_xmlNode["CBO"].InnerText); }
            if (_xmlNode["CARGO"] != null) { cargo = _xmlNode["CARGO"].InnerText; }
            if (_xmlNode["LOCAL"] != null) { local = _xmlNode["LOCAL"].InnerText; }
            if (_xmlNode["DEPTO"] != null) { depto = _xmlNode["DEPTO"].InnerText; }
            if (_xmlNode["SETOR"] != null) { setor = _xmlNode["SETOR"].InnerText; }
            if (_xmlNode["SECAO"] != null) { secao = _xmlNode["SECAO"].InnerText; }
            if (_xmlNode["MATRICULA"] != null) { matricula = _xmlNode["MATRICULA"].InnerText; }
        }

        public int codigo { get { return _codigo; } set { _codigo = value; } }
        public string nome { get { return _nome; } set { _nome = value; } }
        public DateTime datanasc { get { return _datanasc; } set { _datanasc = value; } }
        public string cpf { get { return _cpf; } set { _cpf = value; } }
        public int cbo { get { return _cbo; } set { _cbo = value; } }
        public string cargo { get { return _cargo; } set { _cargo = value; } }
        public string local { get { return _local; } set { _local = value; } }
        public string depto { get { return _depto; } set { _depto = value; } }
        public string setor { get { return _setor; } set { _setor = value; } }
        public string secao { get { return _secao; } set { _secao = value; } }
        public string matricula { get { return _matricula; } set { _matricula = value; } }

    }
}
