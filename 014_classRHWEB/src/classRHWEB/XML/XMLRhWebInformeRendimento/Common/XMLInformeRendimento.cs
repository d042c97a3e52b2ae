/*
 * Reads one employee's annual income statement from an XML node: the money fields, the employee's
 * personal data from the same node, and a list of extra information lines, plus the client record
 * the caller supplies. The constructor runs LoadData first, which also builds the extra lines,
 * then loads the employee and assigns the client last. As a result, cliente is still null while
 * the lines are created. Every amount is read with the pt-br culture, so 1.234,56 reads as 1234.56
 * whatever the server culture.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Xsl;




using classRHWEB.XML.XMLCommon;

namespace classRHWEB.XML.XMLRhWebInformeRendimento.Common
{
    public class XMLInformeRendimento
    {
        XmlNode _xmlNode;
        /// <summary>
        /// Created for each instance before the constructor body runs, so LoadData can already use
        /// it.
        /// </summary>
        System.Globalization.CultureInfo _ci = System.Globalization.CultureInfo.GetCultureInfo("pt-br");

        XMLRhWebUsuario _funcionario;
        XMLRhWebCliente _cliente;
        List<XMLInformeRendimentoLancamento> _lstOutrosLancamentos;


        string _tipoRendimento;
        decimal _totalRendimento;
        decimal _contPrev;
        decimal _prevPrivada;
        decimal _pensaoJudicial;
        decimal _impostoRetido;
        decimal _salarioFamilia;
        decimal _parcProvaPosent;
        decimal _diaAjudaCusto;
        decimal _provPrensao;
        decimal _rendLucroDistr;
        decimal _outrosIsentos;
        decimal _decimoTerciero;
        decimal _lucroArbitrado;
        decimal _outrosTributos;
        string _responsavelInfo;


        public XMLInformeRendimento(XMLRhWebCliente xmlcliente, XmlNode x)
        {
            _xmlNode = x;
            LoadData();
            LoadFuncionario();
            _cliente = xmlcliente;
        }

        void LoadData()
        {
            // Every element read here except LUCROARBITRADO is required. A missing one makes the
            // indexer return null, and the constructor throws before funcionario is set.
            tipoRendimento = _xmlNode["TIPORENDIMENTO"].InnerText;
            totalRendimento = Convert.ToDecimal(_xmlNode["TOTALRENDIMENTO"].InnerText, _ci);
            contPrev = Convert.ToDecimal(_xmlNode["CONTPREV"].InnerText, _ci);
            prevPrivada = Convert.ToDecimal(_xmlNode["PREVPRIVADA"].InnerText, _ci);
            pensaoJudicial = Convert.ToDecimal(_xmlNode["PENSAOJUDICIAL"].InnerText, _ci);
            impostoRetido = Convert.ToDecimal(_xmlNode["IMPOSTORETIDO"].InnerText, _ci);
            salarioFamilia = Convert.ToDecimal(_xmlNode["SALFAMILIA"].InnerText, _ci);
            parcProvaPosent = Convert.ToDecimal(_xmlNode["PARCPROVAPOSENT"].InnerText, _ci);
            diaAjudaCusto = Convert.ToDecimal(_xmlNode["DIAAJUDCUSTO"].InnerText, _ci);
            provPrensao = Convert.ToDecimal(_xmlNode["PROVPENSAO"].InnerText, _ci);
            rendLucroDistr = Convert.ToDecimal(_xmlNode["RENDLUCRODISTR"].InnerText, _ci);
            outrosIsentos = Convert.ToDecimal(_xmlNode["OUTROSISENTOS"].InnerText, _ci);
            decimoTerciero = Convert.ToDecimal(_xmlNode["DECIMOTERCEIRO"].InnerText, _ci);
            // An absent LUCROARBITRADO counts as zero, but one present with empty text still fails
            // to convert.
            lucroArbitrado = _xmlNode["LUCROARBITRADO"] != null ? Convert.ToDecimal(_xmlNode["LUCROARBITRADO"].InnerText, _ci) : 0;
            outrosTributos = Convert.ToDecimal(_xmlNode["OUTROSTRIB"].InnerText, _ci);
            responsavelInfo = _xmlNode["RESPONSAVELINFO"].InnerText;

            // Called last in LoadData, so the extra lines are built only when every amount has
            // converted.
            LoadOutrosLancamentos();
        }

        void LoadFuncionario()
        {
            // Reads the same node, so personal elements such as CODIGO, NOME, DATANASC and CPF
            // must sit beside the income elements.
            _funcionario = new XMLRhWebUsuario(_xmlNode);
        }

        void LoadOutrosLancamentos()
        {
            _lstOutrosLancamentos = XMLInformeRendimentoLancamentoUtil.LoadDataFromDadosPessoais(this, _xmlNode);
        }

        public XMLRhWebCliente cliente { get { return _cliente; } }
        public string tipoRendimento { get { return _tipoRendimento; } set { _tipoRendimento = value; } }
        public decimal totalRendimento { get { return _totalRendimento; } set { _totalRendimento = value; } }
        public decimal contPrev { get { return _contPrev; } set { _contPrev = value; } }
        public decimal prevPrivada { get { return _prevPrivada; } set { _prevPrivada = value; } }
        public decimal pensaoJudicial { get { return _pensaoJudicial; } set { _pensaoJudicial = value; } }
        public decimal impostoRetido { get { return _impostoRetido; } set { _impostoRetido = value; } }
        public decimal salarioFamilia { get { return _salarioFamilia; } set { _salarioFamilia = value; } }
        public decimal parcProvaPosent { get { return _parcProvaPosent; } set { _parcProvaPosent = value; } }
        public decimal diaAjudaCusto { get { return _diaAjudaCusto; } set { _diaAjudaCusto = value; } }
        public decimal provPrensao { get { return _provPrensao; } set { _provPrensao = value; } }
        public decimal rendLucroDistr { get { return _rendLucroDistr; } set { _rendLucroDistr = value; } }
        public decimal outrosIsentos { get { return _outrosIsentos; } set { _outrosIsentos = value; } }
        public decimal decimoTerciero { get { return _decimoTerciero; } set { _decimoTerciero = value; } }
        public decimal lucroArbitrado { get { return _lucroArbitrado; } set { _lucroArbitrado = value; } }
        public decimal outrosTributos { get { return _outrosTributos; } set { _outrosTributos = value; } }
        public string responsavelInfo { get { return _responsavelInfo; } set { _responsavelInfo = value; } }

        /// <summary>
        /// Returns a read-only wrapper over the live list, not a copy.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<XMLInformeRendimentoLancamento> lancamentos { get { return _lstOutrosLancamentos.AsReadOnly(); } }

        public XMLRhWebUsuario funcionario { get { return _funcionario; } }
    }

    /// <summary>
    /// One extra information line of the statement: a description, a value and a link back to the
    /// owning statement.
    /// </summary>
    public class XMLInformeRendimentoLancamento
    {
        XmlNode _xmlNode;
        XMLInformeRendimento _informeRendimento;
        string _descricao;
        decimal _valor;

        public XMLInformeRendimentoLancamento(XMLInformeRendimento ir, XmlNode x)
        {
            _informeRendimento = ir;
            _xmlNode = x;
            LoadData();
        }

        public string descricao { get { return _descricao; } set { _descricao = value; } }
        public decimal valor { get { return _valor; } set { _valor = value; } }

        /// <summary>
        /// Both elements are optional: a missing DESCRICAO leaves descricao null and a missing
        /// VALOR leaves valor at 0. VALOR is read with pt-br, like the statement amounts.
        /// </summary>
        void LoadData()
        {
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.GetCultureInfo("pt-br");

            if (_xmlNode["DESCRICAO"] != null) { descricao = _xmlNode["DESCRICAO"].InnerText; }
            if (_xmlNode["VALOR"] != null) { valor = Convert.ToDecimal(_xmlNode["VALOR"].InnerText, ci); }
        }
    }

    /// <summary>
    /// Builds one line per direct INFORMACOES child of the employee node, in document order; a node
    /// with none gives an empty list.
    /// </summary>
    class XMLInformeRendimentoLancamentoUtil
    {
        public static List<XMLInformeRendimentoLancamento> LoadDataFromDadosPessoais(XMLInformeRendimento xir, XmlNode x)
        {
            List<XMLInformeRendimentoLancamento> lstLan = new List<XMLInformeRendimentoLancamento>();
            XMLInformeRendimentoLancamento _lan;

            XmlNodeList proventos = x.SelectNodes("INFORMACOES");
            foreach (XmlNode provento in proventos)
            {
                _lan = new XMLInformeRendimentoLancamento(xir, provento);
                lstLan.Add(_lan);
            }

            return lstLan;
        }
    }

}
