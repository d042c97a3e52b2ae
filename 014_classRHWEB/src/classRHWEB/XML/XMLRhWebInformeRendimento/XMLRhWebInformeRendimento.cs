/*
 * Loads yearly income-statement XML files from App_Data and turns them into per-client records.
 * XMLRhWebInformeRendimentoFiles scans App_Data for files named RENDIMENTO plus four characters,
 * keys them by those characters parsed as an int, and its static helpers either open one file by
 * key or list the highest-keyed ones. XMLRhWebInformeRendimento loads one file, reads its CLIENTE
 * node, and on PesquisarPorCliente builds records from the matching DADOSPESSOAIS nodes. Load
 * failures are caught, so callers see a false arquivoCarregado, a null result or an empty list.
 * PesquisarPorCliente must run before RecuperaInformeRendimentoPesquisa, because the list stays
 * null until a search fills it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using classRHWEB.XML;
using classRHWEB.XML.XMLCommon;
using System.Configuration;
using System.Web;

namespace classRHWEB.XML.XMLRhWebInformeRendimento
{
    public class XMLRhWebInformeRendimento
    {
        private string _xmlPath;
        private XmlDocument _xmlDoc;
        private XMLRhWebCliente _Cliente;
        private List<Common.XMLInformeRendimento> _lstInformeRendimento;
        /// <summary>
        /// Set to true only after both the XML load and the CLIENTE read finish without an
        /// exception.
        /// </summary>
        private bool _arquivoCarregado;

        public XMLRhWebInformeRendimento(string XMLPath)
        {
            _xmlPath = XMLPath;
            try
            {
                XmlDocument x = new XmlDocument();
                x.Load(XMLPath);
                _xmlDoc = x;

                LoadXMLCliente();
                _arquivoCarregado = true;
            }
            catch (Exception)
            {
                // A failed Load leaves _xmlDoc null, so callers should check arquivoCarregado
                // before searching.
                _arquivoCarregado = false;
            }
        }

        private void LoadXMLCliente()
        {
            XmlNode x = _xmlDoc.SelectNodes("/RENDIMENTO/CLIENTE")[0];
            _Cliente = new XMLRhWebCliente(x);
        }

        public void PesquisarPorCliente(int codigoCliente)
        {
            // The number is placed straight into the XPath predicate. For example, 123 gives
            // DADOSPESSOAIS[@chave=123], which XPath compares numerically. Each match becomes one
            // record, and no match yields an empty list and a Count of 0.
            XmlNodeList nl = _xmlDoc.SelectNodes("/RENDIMENTO/FUNCIONARIO/DADOSPESSOAIS[@chave=" + codigoCliente.ToString() + "]");
            LoadInformeRendimento(nl);
        }

        private void LoadInformeRendimento(XmlNodeList nl)
        {
            List<Common.XMLInformeRendimento> lst = new List<Common.XMLInformeRendimento>();
            foreach (XmlNode x in nl)
            {
                lst.Add(new Common.XMLInformeRendimento(_Cliente, x));
            }
            // Replaces the results of any earlier search.
            _lstInformeRendimento = lst;
        }

        /// <summary>
        /// Produces a list of zero or one record, adding the node only when it has children.
        /// </summary>
        private void LoadInformeRendimento(XmlNode x)
        {
            List<Common.XMLInformeRendimento> lst = new List<Common.XMLInformeRendimento>();
            if (x.HasChildNodes)
                lst.Add(new Common.XMLInformeRendimento(_Cliente, x));
            _lstInformeRendimento = lst;
        }

        public int Count
        {
            get
            {
                // Reports 0 before any search has run.
                if (_lstInformeRendimento != null)
                    return _lstInformeRendimento.Count;
                else
                    return 0;
            }
        }

        public bool arquivoCarregado
        {
            get
            {
                return _arquivoCarregado;
            }
        }
        /// <summary>
        /// AsReadOnly on a null list throws, so this needs a prior PesquisarPorCliente.
        /// </summary>
        public ReadOnlyCollection<Common.XMLInformeRendimento> RecuperaInformeRendimentoPesquisa() { return _lstInformeRendimento.AsReadOnly(); }
    }

    public class XMLRhWebInformeRendimentoFiles
    {
        private string _InformeRendimentoPath;
        private SortedList<int, XMLFileName> _lstFiles = new SortedList<int, XMLFileName>();
        public XMLRhWebInformeRendimentoFiles()
        {
            try
            {
                // The setting is stored, but LoadXMLFiles scans the App_Data folder mapped through
                // the current HTTP request. Without a request context the exception is swallowed
                // and the list stays empty.
                _InformeRendimentoPath = ConfigurationManager.AppSettings["XMLPath"];
                LoadXMLFiles();
            }
            catch (Exception)
            {
            }
        }

        private void LoadXMLFiles()
        {
            _lstFiles.Clear();
            DirectoryInfo di = new DirectoryInfo(HttpContext.Current.Request.MapPath("~/App_Data"));
            int i;
            foreach (FileInfo fi in di.GetFiles("RENDIMENTO????.xml"))
            {
                // The first ten characters are RENDIMENTO, so the substring is the next four
                // characters. For example, RENDIMENTO0007.xml gives the key 7 and the display name
                // "7". A suffix that is not a number is skipped.
                if (int.TryParse(fi.Name.Substring(10, 4), out i))
                {
                    XMLFileName XMLFile = new XMLFileName(fi.Name, fi.FullName, i.ToString());
                    _lstFiles.Add(i, XMLFile);
                }
            }
        }

        private SortedList<int, XMLFileName> informeRendimentoFiles
        {
            get
            {
                return _lstFiles;
            }
        }

        public static XMLRhWebInformeRendimento RetornaInformeRendimentoPorReferencia(int anoReferencia)
        {
           XMLRhWebInformeRendimentoFiles InformeRendimento = null;
            XMLRhWebInformeRendimento RetornarInformeRendimento = null;
            try
            {
                InformeRendimento = new XMLRhWebInformeRendimentoFiles();
            }
            catch
            {
            }

            try
            {
                // When there is no file for anoReferencia, the indexer throws
                // KeyNotFoundException, which is caught, so the method returns null. A returned
                // object can still have arquivoCarregado false.
                if (InformeRendimento.informeRendimentoFiles.Count > 0)
                {
                    RetornarInformeRendimento = new XMLRhWebInformeRendimento(InformeRendimento.informeRendimentoFiles[anoReferencia].fullPath);
                }
            }
            catch (Exception)
            {
            }

            return RetornarInformeRendimento;
        }

        /// <summary>
        /// Retorna uma lista com o nome dos ultimos informe informeRendimentos pela quantidade especificada
        /// </summary>
        /// <param name="qtdDeInformeRendimento">Limite de informe de Rendimento a serem retornadas</param>
        /// <returns>Lista com os informe informeRendimentos</returns>
        public static List<XMLFileName> RetornaInformeRendimentoUltimos(int qtdDeInformeRendimento)
        {
            XMLRhWebInformeRendimentoFiles InformeRendimento = new XMLRhWebInformeRendimentoFiles();

            List<XMLFileName> lstInformeRendimento = new List<XMLFileName>();

            if (InformeRendimento.informeRendimentoFiles.Count > 0)
            {
                int x;
                // x is the smaller of the file count and the requested amount.
                if (InformeRendimento.informeRendimentoFiles.Count > qtdDeInformeRendimento)
                {
                    x = qtdDeInformeRendimento;
                }
                else
                {
                    x = InformeRendimento.informeRendimentoFiles.Count;
                }
                // Walks Values from the end, so keys come out highest first. For example, with
                // keys 1 to 5 and a request of 3, the loop reads indices 4, 3 and 2, giving keys
                // 5, 4 and 3. A request of zero or less returns an empty list.
                for (int i = 1; i <= x; i++)
                {
                    XMLFileName XMLFile = InformeRendimento.informeRendimentoFiles.Values[InformeRendimento.informeRendimentoFiles.Count - i];
                    lstInformeRendimento.Add(XMLFile);
                }
            }

            return lstInformeRendimento;
        }
    }
}
