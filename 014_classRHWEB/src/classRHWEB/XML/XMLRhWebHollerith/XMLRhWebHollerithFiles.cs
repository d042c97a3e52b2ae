/*
 * Indexes the HOLLERITH*.xml payslip files in the web application's App_Data folder by the month
 * in the last six characters of each name, and opens the matching XMLRhWebHollerith. The index is
 * a SortedList whose keys are year, month and a day-like counter, so key order is month order. The
 * newest file is the last entry, and a given month is found by the key's first six digits. The
 * static helpers build an index, pick a file and load it; the second helper steps back month by
 * month until the login turns up in some file.
 */
using System;
using System.IO;
using System.Collections.Generic;
using classRHWEB.XML.XMLCommon;
using System.Configuration;
using System.Web;

using System.Web.UI;
using System.Web.UI.WebControls;


using PRIDEMEX.General.Error;
using classRHWEB.XML.XMLRhWebHollerith;


namespace classRHWEB.XML.XMLRhWebHollerith
{
    public class XMLRhWebHollerithFiles
    {
        string _xmlHollerithPath;
        System.Collections.Generic.SortedList<long, XMLFileName> _xmlFiles;


        public static XMLRhWebHollerith RetornaInstanciaXMLComReferenciaMaisRecente(bool procurarNoDecimoTerceiro)
        {
            try
            {
                XMLRhWebHollerithFiles xmlHollerithFiles = new XMLRhWebHollerithFiles(procurarNoDecimoTerceiro);
                string XmlHollerithPath = xmlHollerithFiles.RetornaXMLComReferenciaMaisRecente(procurarNoDecimoTerceiro).fullPath;

                ErrorTrap eTrap = new ErrorTrap();
                eTrap.ErrTrap(new Exception("Buscando usuário no arquivo!"), "classRHWEB.XML.XMLRhWebHollerith");

                XMLRhWebHollerith hollerith = new XMLRhWebHollerith(XmlHollerithPath);
                return hollerith;
            }
            catch (Exception)
            {
                // Every failure, such as a failed load or XML parse, is replaced by this one
                // message, so the original exception and its type are lost.
                throw new Exception("Arquivo xml não encontrado.");
            }
        }

        public static XMLRhWebHollerith RetornaInstanciaXMLArquivosAnteriores(string LoginServidor)
        {
            try
            {
                int referencia;


                XMLRhWebHollerithFiles xmlHollerithFiles = new XMLRhWebHollerithFiles(false);
                XMLFileName filename = xmlHollerithFiles.RetornaXMLComReferenciaMaisRecente(false);

                string XmlHollerithPath = filename.fullPath;

                XMLRhWebHollerith hollerith = new XMLRhWebHollerith(XmlHollerithPath);
                // Drops ".xml" from the lowered path and takes the six characters before it, so
                // …HOLLERITH032023.xml gives 032023. Year and month are then swapped to make
                // referencia 202303.
                string RetPeriodoArquivo = XmlHollerithPath.Substring(XmlHollerithPath.ToLower().Replace(".xml", "").Length - 6, 6);
                int.TryParse((RetPeriodoArquivo.Substring(2, 4) + RetPeriodoArquivo.Substring(0, 2)),out referencia);
                if (referencia == 0)
                {
                    //Quando sestiver na folha 13 e ja tiver dado o fecha os arquivo que ja existem será igual a 0, isso deve ser feito para evitar glitch em producao
                    referencia = Convert.ToInt32(DateTime.Now.ToString("yyyyMM"));
                }
                // The newest file is searched first, and the loop below runs only when the login
                // is not found in it.
                hollerith.PesquisarPorClienteLogin(LoginServidor);
                

                // Walks back one month per pass. The first pass reloads referencia itself, and
                // each pass then decrements it; when the month part reaches 00 it drops by 88, so
                // 202301 becomes 202300 and then 202212. The loop ends when the login is found or
                // when an exception, such as a failed load, reaches the catch.
                while (hollerith.Count() == 0)
                {
                    XmlHollerithPath = xmlHollerithFiles.RetornaXMLComReferenciaEspecifica(referencia.ToString()).fullPath;
                    hollerith = new XMLRhWebHollerith(XmlHollerithPath);
                    hollerith.PesquisarPorClienteLogin(LoginServidor);
                    referencia--;
                    if (referencia % 100 == 0)
                        referencia -= 88;
                }

                return hollerith;
            }
            catch (Exception)
            {

                throw new Exception("Arquivo xml não encontrado.");
            }
        }

        /// <summary>
        /// The index is built at once, so construction needs the same live HttpContext as
        /// LoadXMLHollerithFiles.
        /// </summary>
        public XMLRhWebHollerithFiles(bool procurarNoDecimoTerceiro)
        {
            _xmlHollerithPath = ConfigurationManager.AppSettings["XMLPath"];
            _xmlFiles = new SortedList<long, XMLFileName>();

            LoadXMLHollerithFiles(procurarNoDecimoTerceiro);
        }

        /// <summary>
        /// Needs a live HttpContext to map App_Data. An error is written to the error log, leaving
        /// the index empty or partial.
        /// </summary>
        private void LoadXMLHollerithFiles(Boolean procurarNoDecimoTerceiro)
        {
            ErrorTrap eTrap = new ErrorTrap();

            eTrap.ErrTrap(new Exception("LoadXMLHollerithFiles() inicio "), "XMLRhWebHollerithFiles");

            try
            {

                _xmlFiles.Clear();

                eTrap.ErrTrap(new Exception("LoadXMLHollerithFiles() - buscando xml no caminho :" + System.Web.HttpContext.Current.Request.MapPath("~/App_Data")), "XMLRhWebHollerithFiles");
                DirectoryInfo thisDir = new DirectoryInfo(System.Web.HttpContext.Current.Request.MapPath("~/App_Data"));
                FileInfo[] Files = thisDir.GetFiles("HOLLERITH*.xml");

                if (Files.Length > 0)
                {
                    int referencia;

                    foreach (FileInfo fileObj in Files)
                    {
                        // Unless procurarNoDecimoTerceiro is set, files whose names contain AD or
                        // 13 are left out of the index.
                        if (procurarNoDecimoTerceiro || !(fileObj.Name.Contains("AD") || fileObj.Name.Contains("13")))
                        {
                            string teste = Path.GetFileNameWithoutExtension(fileObj.Name);
                            // The last six characters are read as MMYYYY. TryParse admits only
                            // numeric values, and the month part must be at most 14.
                            string RetPeriodoArquivo = teste.Substring(teste.Length - 6, 6);
                            if (int.TryParse(RetPeriodoArquivo, out referencia))
                                if (Convert.ToInt32(RetPeriodoArquivo.Substring(0, 2)) <= 14)
                                {
                                    // The key is year, month and day 01, so 032023 becomes
                                    // 20230301.
                                    long refenciaComDia = Convert.ToInt32((RetPeriodoArquivo.Substring(2, 4) + RetPeriodoArquivo.Substring(0, 2)) + "01");

                                    try
                                    {
                                        _xmlFiles.Add(refenciaComDia, new XMLFileName(fileObj.Name, fileObj.FullName, RetPeriodoArquivo.Substring(0, 2) + "/" + RetPeriodoArquivo.Substring(2, 4)));
                                    }
                                    catch (ArgumentException)
                                    {
                                        // A further file for the same month goes in at the next
                                        // free key after it.
                                        while (_xmlFiles.ContainsKey(refenciaComDia)) refenciaComDia++;
                                        // A second 032023 file is stored as 20230302, and its
                                        // first six digits still read 202303, so month lookups see
                                        // both files.
                                        _xmlFiles.Add(refenciaComDia, new XMLFileName(fileObj.Name, fileObj.FullName, RetPeriodoArquivo.Substring(0, 2) + "/" + RetPeriodoArquivo.Substring(2, 4)));
                                    }
                                }
                        }
                    }
                }
                else
                {
                    eTrap.ErrTrap(new Exception("LoadXMLHollerithFiles() - Não foi encontrado nenhum arquivo de holerite "), "XMLRhWebHollerithFiles");
                }
            }
            catch (Exception ex)
            {
                eTrap.ErrTrap(ex, "XMLRhWebHollerithFiles");
            }


        }

        public XMLFileName RetornaXMLComReferenciaMaisRecente(bool procurarNoDecimoTerceiro)
        {
            XMLFileName file = new XMLFileName();

            // An empty index is reloaded once before the method falls back to an empty name.
            if (_xmlFiles.Count == 0) LoadXMLHollerithFiles(procurarNoDecimoTerceiro);

            if (_xmlFiles.Count > 0)
            {
                // The loop stops on the last value, which in an ascending SortedList has the
                // highest key and so is the newest month.
                for (int i = 0; i < _xmlFiles.Count; i++)
                {
                    file = _xmlFiles.Values[i];
                }
                return file;
            }
            else
            {
                return new XMLFileName("", "");
            }
        }

        public XMLFileName RetornaXMLComReferenciaEspecifica(string Referencia)
        {
            XMLFileName ReturnVar = new XMLFileName();

            if (_xmlFiles.Count == 0) LoadXMLHollerithFiles(false);

            if (_xmlFiles.Count > 0)
            {
                for (int i = 0; i < _xmlFiles.Count; i++)
                {
                    // Compares the key's year and month digits with Referencia, such as "202303".
                    // When a month has several files, the lowest key wins. No match returns a
                    // default XMLFileName, and an index that is still empty after a reload with
                    // the flag off returns XMLFileName("", "").
                    if (_xmlFiles.Keys[i].ToString().Substring(0, 6) == Referencia)
                    {
                        return _xmlFiles.Values[i];
                    }
                }
                return ReturnVar;
            }
            else
            {
                return new XMLFileName("", "");
            }

        }

    }
}
