/*
 * Collects the payslip entries for one employee node. Each direct PROVENTOS child, in document
 * order, becomes one XMLHollerithLancamento tied to the given payslip, and an employee with no
 * such child gets an empty list.
 */
using System.Collections.Generic;
using System.Xml;

using classRHWEB.XML.XMLRhWebHollerith.Common;


namespace classRHWEB.XML.XMLRhWebHollerith.Common
{
    class XMLHollerithLancamentosUtil
    {
        public static List<XMLHollerithLancamento> LoadDataFromFuncionarioNode(XMLHollerith xh, XmlNode x)
        {
            List<XMLHollerithLancamento> lstLan = new List<XMLHollerithLancamento>();
            XMLHollerithLancamento _lan;

            XmlNodeList proventos = x.SelectNodes("PROVENTOS");
            foreach (XmlNode provento in proventos)
            {
                _lan = new XMLHollerithLancamento(xh, provento);
                lstLan.Add(_lan);
            }

            return lstLan;
        }
    }
}
