/*
 * Builds one payslip from a single employee node, in a fixed order inside the constructor: first
 * the money fields from its child elements, then the employee's personal data from the same node,
 * then one entry per PROVENTOS child. A missing or malformed required element makes construction
 * throw, so the caller gets no object. Each entry keeps a reference back to this payslip and
 * receives it while the payslip is still being built.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace classRHWEB.XML.XMLRhWebHollerith.Common {
    public class XMLHollerith {
        XmlNode _xmlNode;

        /// <summary>
        /// Built from the same node passed to the payslip, so personal elements such as CODIGO and
        /// CPF must sit beside the pay elements.
        /// </summary>
        classRHWEB.XML.XMLCommon.XMLRhWebUsuario _funcionario;
        /// <summary>
        /// Not filled by this class's loading code; it stays null unless a caller assigns it
        /// through the setter.
        /// </summary>
        classRHWEB.XML.XMLCommon.XMLRhWebCliente _cliente;
        List<XMLHollerithLancamento> _lancamentos;

        decimal _vencimento;
        decimal _planoCarreira;
        decimal _adicionais;
        decimal _sextaParte;
        decimal _gratificacoes;
        string _conta;
        decimal _totalVencimento;
        decimal _totalDescontos;
        decimal _salarioEsposa;
        decimal _auxilioAlimentacao;
        decimal _salarioFamilia;
        decimal _salarioBase;
        decimal _salarioConINSS;
        decimal _baseFGTS;
        decimal _fgts;
        decimal _baseIRRF;
        decimal _FaixaIRRF;

         public XMLHollerith(XmlNode x) { 
            _xmlNode = x;
            LoadData(_xmlNode);
        }

         /// <summary>
         /// Reads from the _xmlNode field, not from the x parameter; the constructor passes that
         /// same node, so both are equal.
         /// </summary>
         private void LoadData(XmlNode x) {
             // No format provider is passed, so decimals convert with the current thread culture.
             // Under pt-BR, 1.234,56 gives 1234.56, but the same text can fail or read differently
             // under a culture whose decimal separator is a dot.
             vencimento = Convert.ToDecimal(_xmlNode["VENCIMENTO"].InnerText);
             planoCarreira = Convert.ToDecimal(_xmlNode["PLANOCARREIRA"].InnerText);
             adicionais = Convert.ToDecimal(_xmlNode["ADICIONAIS"].InnerText);
             sextaParte = Convert.ToDecimal(_xmlNode["SEXTAPARTE"].InnerText);
             gratificacoes = Convert.ToDecimal(_xmlNode["GRATIFICACOES"].InnerText);
             conta = _xmlNode["CONTA"].InnerText;
             totalVencimento = Convert.ToDecimal(_xmlNode["TOTALVENC"].InnerText);
             totalDescontos = Convert.ToDecimal(_xmlNode["TOTALDESC"].InnerText);
             salarioFamilia = Convert.ToDecimal(_xmlNode["SALARIOFAMILIA"].InnerText);
             salarioEsposa = Convert.ToDecimal(_xmlNode["SALARIOESPOSA"].InnerText);
             // Only AUXILIOALIMENTACAO is optional here: a missing element, or text that does not
             // convert, sets it to zero instead of throwing.
             try 
             {
                 auxilioAlimentacao = Convert.ToDecimal(_xmlNode["AUXILIOALIMENTACAO"].InnerText);
             } catch {
                 auxilioAlimentacao = 0;
             }
             salarioBase = Convert.ToDecimal(_xmlNode["SALARIOBASE"].InnerText);
             salarioConINSS = Convert.ToDecimal(_xmlNode["SALCONINSS"].InnerText);
             baseFGTS = Convert.ToDecimal(_xmlNode["BASEFGTS"].InnerText);
             fgts = Convert.ToDecimal(_xmlNode["FGTS"].InnerText);
             baseIRRF = Convert.ToDecimal(_xmlNode["BASEIRRF"].InnerText);
             FaixaIRRF = Convert.ToDecimal(_xmlNode["FAIXAIRRF"].InnerText);

            // Runs only after every money field has loaded, so a failure above skips building both
            // the employee and the entries.
            LoadFuncinario(_xmlNode);
            LoadLancamentos(_xmlNode);
        }

         private void LoadFuncinario(XmlNode x) {
             _funcionario = new classRHWEB.XML.XMLCommon.XMLRhWebUsuario(x);
        }

         private void LoadLancamentos(XmlNode x) {
             // Passes this half-built object, so each entry's hollerith reference is set before
             // the constructor returns.
             _lancamentos = XMLHollerithLancamentosUtil.LoadDataFromFuncionarioNode(this, x);
        }

         public System.Collections.ObjectModel.ReadOnlyCollection<XMLHollerithLancamento> lancamentos
         {
             // Returns a read-only wrapper over the live list rather than a copy.
             get {return _lancamentos.AsReadOnly();}
         }

        public classRHWEB.XML.XMLCommon.XMLRhWebUsuario funcionario
        {
            get{return _funcionario;}
            set{_funcionario = value;}
        }

        public classRHWEB.XML.XMLCommon.XMLRhWebCliente cliente
        {
            get {return _cliente;}
            set {_cliente = value;}
        }

        public decimal vencimento { get { return _vencimento; } set { _vencimento = value; } }
        public decimal planoCarreira { get { return _planoCarreira; } set { _planoCarreira = value; } }
        public decimal adicionais { get { return _adicionais; } set { _adicionais = value; } }
        public decimal sextaParte { get { return _sextaParte; } set { _sextaParte = value; } }
        public decimal gratificacoes { get { return _gratificacoes; } set { _gratificacoes = value; } }
        public string conta { get { return _conta; } set { _conta = value; } }
        public decimal totalVencimento { get { return _totalVencimento; } set { _totalVencimento = value; } }
        public decimal totalDescontos { get { return _totalDescontos; } set { _totalDescontos = value; } }
        public decimal salarioEsposa { get { return _salarioEsposa; } set { _salarioEsposa = value; } }
        public decimal auxilioAlimentacao { get { return _auxilioAlimentacao; } set { _auxilioAlimentacao = value; } }
        public decimal salarioFamilia { get { return _salarioFamilia; } set { _salarioFamilia = value; } }
        public decimal salarioBase { get { return _salarioBase; } set { _salarioBase = value; } }
        public decimal salarioConINSS { get { return _salarioConINSS; } set { _salarioConINSS = value; } }
        public decimal baseFGTS { get { return _baseFGTS; } set { _baseFGTS = value; } }
        public decimal fgts { get { return _fgts; } set { _fgts = value; } }
        public decimal baseIRRF { get { return _baseIRRF; } set { _baseIRRF = value; } }
        public decimal FaixaIRRF { get { return _FaixaIRRF; } set { _FaixaIRRF = value; } }
    }
}
