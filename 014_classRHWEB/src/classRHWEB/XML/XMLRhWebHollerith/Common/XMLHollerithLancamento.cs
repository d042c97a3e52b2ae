/*
 * Turns one payslip line element into an entry holding a code, a description, a reference text and
 * earning and deduction amounts. It keeps a link to the payslip that owns it.
 */
using System;
using System.Xml;

using classRHWEB.XML.XMLRhWebHollerith.Common;

namespace classRHWEB.XML.XMLRhWebHollerith.Common
{
    public class XMLHollerithLancamento
    {
        XmlNode _xmlNode;
        XMLHollerith _hollerith;

        int _codigo;
        string _descricao;
        string _referencia;
        decimal _vencimento;
        decimal _descontos;

        public XMLHollerithLancamento(XMLHollerith xh, XmlNode x)
        {
            _xmlNode = x;
            _hollerith = xh;
            LoadData();
        }

        void LoadData()
        {
            // All five child elements are required: a missing one throws from the constructor. The
            // amounts are converted with the current thread culture, as in XMLHollerith.
            codigo = Convert.ToInt32(_xmlNode["COD"].InnerText);
            descricao = _xmlNode["DESCRICAO"].InnerText;
            referencia = _xmlNode["REFERENCIA"].InnerText;
            // Reads the element VENCIMENTOS, plural, into vencimento.
            vencimento = Convert.ToDecimal(_xmlNode["VENCIMENTOS"].InnerText);
            descontos = Convert.ToDecimal(_xmlNode["DESCONTOS"].InnerText);
        }

        public XMLHollerith hollerith { get { return _hollerith;} set { _hollerith = value;} }
        public int codigo { get { return _codigo; } set { _codigo = value; } }
        public string descricao { get { return _descricao; } set { _descricao = value; } }
        public string referencia { get { return _referencia; } set { _referencia = value; } }
        public decimal vencimento { get { return _vencimento; } set { _vencimento = value; } }
        public decimal descontos { get { return _descontos; } set { _descontos = value; } }
    }
}
