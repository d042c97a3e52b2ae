/*
 * Loads, edits, saves and checks an encrypted XML parameter file that holds a client's code,
 * identity data, status and the systems licensed to it with their due dates. The constructor
 * decrypts the file, using a key taken from the file name or supplied by the caller, and fills the
 * fields and the SistemasCliente list; IncluirSistema and RemoverSistema then change that list in
 * memory. Saving builds XML into the shared xmlConteudo buffer and then encrypts it over the same
 * path, either in this class's own layout or in a second layout with another cipher. The
 * ValidarSistemaPRIDEMEX overloads throw ApplicationException when the client code, status, system
 * list or due-date rule fails, and they may send a notice email and query a SOAP service along the
 * way.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml;
using System.IO;
using PRIDEMEX.Framework.Cripto;
using PRIDEMEX.Framework.General.Library.ServiceAtualizacao;
using System.Linq;
using System.Configuration;

namespace PRIDEMEX.Framework.General.Library.Estrutura

{
    /// <summary>
    /// Holds one parameter file's data in memory; reading happens only in the constructor, while
    /// saves and validations work on whatever the fields hold at that moment.
    /// </summary>
    public sealed class Parametro
    {

        #region Variaveis

        /// <summary>
        /// Set only when LerParametro fails and read through Mensagem; otherwise it stays empty.
        /// </summary>
        private string _mensagem = "";
        private int _Codigo;
        private string _pathArquivoParametro = "";
        private eStatusParametro _StatusParametro;
        private string _Nome = "";
        private string _Cidade = "";
        private string _Estado = "";
        private string _CNPJ = "";
        private DateTime _dataGeracao;
        private DateTime _dataUltimaUtilizacao;
        private DateTime _dataVencimentoVisualBasic;
        /// <summary>
        /// Buffer shared by the two-step save: a GerarEstruturaXml method fills it, and the
        /// matching GerarArquivoCriptografado method encrypts it, writes it and disposes it, so the
        /// write step must follow a fresh build.
        /// </summary>
        private StringWriter xmlConteudo;
        List<Sistema> _sistemasCliente = new List<Sistema>();


        /// <summary>
        /// Public field holding the StatusVencimento of the system last looked up by
        /// RetornarStatusParametro; it is empty when that system was not found.
        /// </summary>
        public string _statusVencimento = string.Empty;

        /// <summary>
        /// One cipher instance used both to decrypt in LerParametro and to encrypt in
        /// GerarArquivoCriptografado, each time with _ccc as the key.
        /// </summary>
        CriptografiaPridemex cripto = new CriptografiaPridemex();

        #endregion

        #region Propriedades

        public string Mensagem
        {
            get { return _mensagem; }
        }

        public string PathArquivoParametro
        {
            // Returned upper-cased, and this is the form the save methods write to;
            // ExisteParametro and LerParametro use the stored field as given.
            get { return _pathArquivoParametro.ToUpper(); }
            set { _pathArquivoParametro = value; }
        }

        public int Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        public eStatusParametro StatusParametro
        {
            get { return _StatusParametro; }
            set { _StatusParametro = value; }
        }

        public string Nome
        {
            get { return _Nome; }
            set { _Nome = value; }
        }

        public string Cidade
        {
            get { return _Cidade; }
            set { _Cidade = value; }
        }

        public string Estado
        {
            get { return _Estado; }
            set { _Estado = value; }
        }

        public DateTime DataGeracao
        {
            get { return _dataGeracao; }
            set { _dataGeracao = value; }
        }

        public DateTime DataUltimaUtilizacao
        {
            get { return DateTime.Now; }
            set { _dataUltimaUtilizacao = value; }
        }

        public DateTime DataVencimentoVisualBasic
        {
            get { return DateTime.Now; }
            set { _dataVencimentoVisualBasic = value; }
        }

        public string CNPJ
        {
            get { return _CNPJ; }
            set { _CNPJ = value; }
        }

        /// <summary>
        /// Cipher key set by the constructor and used for both reading and saving in this class's
        /// own layout.
        /// </summary>
        private string _ccc = "";
        /// <summary>
        /// Distinct from _ccc: read from and written to the Key element of the XML, and written
        /// twice in the second layout.
        /// </summary>
        public string Key { get; set; }
        

        public List<Sistema> SistemasCliente
        {
            get { return _sistemasCliente; }
        }

        public string StatusVencimento
        {
            get { return _statusVencimento; }
        }
        #endregion

        #region Construtores
        /// <summary>
        /// Nothing is read; the caller fills the properties and sets PathArquivoParametro before
        /// saving.
        /// </summary>
        public Parametro() { }

        /// <summary>
        /// Construtor da classe de Parametro, quando já possui o caminho do arquivo na sua escrita.
        /// </summary>
        /// <param name="pathArquivoParametro">Caminho do arquivo e o nome do arquivo.</param>
        public Parametro(string pathArquivoParametro, string chave = "", bool cccAutomatica = true)
        {
            try
            {
                // The supplied key is kept when the file does not exist, so a later save of a new
                // file encrypts with chave and not with a name-derived key.
                _ccc = chave;
                _pathArquivoParametro = pathArquivoParametro;
                if (ExisteParametro())
                {
                    // With cccAutomatica, the name-derived key replaces chave; for example, a path
                    // ending in CLIENTE.par yields the key CLIENTE.
                    if (cccAutomatica) _ccc = GerarCCCAutomatica();
                    // Its true or false result is ignored here; a failed read is visible only
                    // through Mensagem and the log.
                    LerParametro();
                }
                else
                    Log.GravarLog(eParamLogType.AvisoSistema + ": O parametro informação não foi encontrado.");
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the object comes back holding whatever
                // fields were set before the failure.
                Log.GravarLog(eParamLogType.ErroSistema.ToString(), ex);
            }
        }

        
        #endregion

        #region Leitura de Parametro
        /// <summary>
        /// Verifica se o arquivo de parametro existe com o caminho do arquivo que foi informado.
        /// </summary>
        /// <returns>True - Existe Parametro; False - Não existe Parametro.</returns>
        public bool ExisteParametro()
        {
            return File.Exists(_pathArquivoParametro);
        }

        /// <summary>
        /// Método para gerar o CCC tendo como padrão o nome do arquivo.
        /// </summary>
        private string GerarCCCAutomatica()
        {
            //Pegando o nome do arquivo para gerar o CCC de Criptografia
            FileInfo fInfo = new FileInfo(_pathArquivoParametro);
            // Removes the extension text from the file name with Replace, so CLIENTE.par becomes
            // CLIENTE.
            return fInfo.Name.Replace(fInfo.Extension, "");
        }

        #region Leitura do Arquivo de Parametro

        /// <summary>
        /// método para leitura do arquivo parametro com as informações.
        /// </summary>
        private bool LerParametro()
        {
            try
            {
                using (StreamReader reader = new StreamReader(_pathArquivoParametro, System.Text.Encoding.UTF8))
                {
                    // Cleared first so that a repeated read does not duplicate entries; if the
                    // read fails part-way, the list holds only the systems read before the error.
                    SistemasCliente.Clear();
                    string conteudoArquivo = string.Empty;
                    string linhaString;

                    // Lines are joined with no separator, so line breaks in the file never reach
                    // the decryption step.
                    while ((linhaString = reader.ReadLine()) != null)
                        conteudoArquivo = conteudoArquivo + linhaString;

                    // If the decrypted text is not well-formed XML, Load below throws and the
                    // method ends in the catch, returning false.
                    conteudoArquivo = cripto.Criptografia(enumCriptoAcao.Decriptografar, conteudoArquivo, _ccc);

                    XmlParserContext context = new XmlParserContext(null, null, string.Empty, XmlSpace.None, System.Text.Encoding.UTF8);
                    XmlTextReader xmlreader = new XmlTextReader(conteudoArquivo, XmlNodeType.Element, context);
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external entities or DTD references in the decrypted text
                    // are not fetched.
                    doc.XmlResolver = null;
                    doc.Load(new StringReader(conteudoArquivo));



                    // Each top-level element is required: a missing one makes Item(0) null and the
                    // access throws into the catch, while present but unparsable Codigo or date
                    // text just leaves the field at 0 or DateTime.MinValue, since TryParse writes
                    // the default on failure.
                    int.TryParse(doc.SelectSingleNode("Parametro").SelectNodes("Codigo").Item(0).InnerText, out _Codigo);
                    Nome = doc.SelectSingleNode("Parametro").SelectNodes("Nome").Item(0).InnerText;
                    Cidade = doc.SelectSingleNode("Parametro").SelectNodes("Cidade").Item(0).InnerText;
                    Estado = doc.SelectSingleNode("Parametro").SelectNodes("Estado").Item(0).InnerText;
                    CNPJ = doc.SelectSingleNode("Parametro").SelectNodes("CNPJ").Item(0).InnerText;
                    DateTime.TryParse(doc.SelectSingleNode("Parametro").SelectNodes("DataGeracao").Item(0).InnerText, out _dataGeracao);
                    DateTime.TryParse(doc.SelectSingleNode("Parametro").SelectNodes("DataUltimaUtilizacao").Item(0).InnerText, out _dataUltimaUtilizacao);
                    string status = doc.SelectSingleNode("Parametro").SelectNodes("StatusParametro").Item(0).InnerText;
                    // Only the exact texts A and N map to those states; anything else, including
                    // an empty element, is read as B.
                    if (status == eStatusParametro.A.ToString())
                        StatusParametro = eStatusParametro.A;
                    else if (status == eStatusParametro.N.ToString())
                        StatusParametro = eStatusParametro.N;
                    else
                        StatusParametro = eStatusParametro.B;

                    Key = doc.SelectSingleNode("Parametro").SelectNodes("Key").Item(0).InnerText;
                    

                    // Each child of Sistemas becomes one Sistema whatever its element name; unlike
                    // the top-level fields, a missing child element falls back to a default
                    // instead of failing the read.
                    for (int i = 0; i < doc.SelectSingleNode("Parametro/Sistemas").ChildNodes.Count; i++)
                        {
                            Sistema sis = new Sistema();

                            sis.Nome = doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["Nome"] != null ? doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["Nome"].InnerText : string.Empty;
                            sis.Sigla = doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["Sigla"] != null ? doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["Sigla"].InnerText : string.Empty;
                            sis.NomeArquivo = doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["NomeArquivo"] != null ? doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["NomeArquivo"].InnerText : string.Empty;
                            sis.NomeSistema = doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["NomeSistema"] != null ? doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["NomeSistema"].InnerText : string.Empty;
                            // Missing version elements default to 0.0.0.0.
                            sis.VersaoAtual = doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["VersaoAtual"] != null ? doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["VersaoAtual"].InnerText : "0.0.0.0";
                            sis.VersaoCliente = doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["VersaoCliente"] != null ? doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["VersaoCliente"].InnerText : "0.0.0.0";
                            // A missing due date becomes 1900-01-01, which ParametroEstaVencido
                            // treats as past, while present but unparsable due-date text throws
                            // and fails the whole read.
                            sis.DataVencimento = doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["DataVencimento"] != null ? Convert.ToDateTime(doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["DataVencimento"].InnerText) : new DateTime(1900, 01, 01);
                            sis.StatusVencimento = doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["StatusVencimento"] != null ? doc.SelectSingleNode("Parametro/Sistemas").ChildNodes[i]["StatusVencimento"].InnerText : string.Empty;

                            SistemasCliente.Add(sis);
                        }
                    
                }
                // Reached only after the whole document and every system were read.
                return true;
            }
            catch (Exception Ex)
            {
                // One fixed message covers every kind of read failure; the exception detail goes
                // only to the log.
                _mensagem = "Ocorreu um erro durante a leitura do arquivo de parâmetro.";
                Log.GravarLog(eParamLogType.ErroSistema.ToString(), Ex);
                return false;
            }
        }

        #endregion

        #endregion

        #region Gravação do Parametro

        public bool GravarParametro()
        {
            // The XML is built into xmlConteudo before anything is encrypted or written, so a
            // failed build writes nothing and leaves the existing file untouched.
            if (!GerarEstruturaXml()) return false;

            return GerarArquivoCriptografado();
        }

        #region Criando Parametro

        /// <summary>
        /// Criação do XML com campos informados na Classe
        /// </summary>
        private bool GerarEstruturaXml()
        {
            try
            {
                xmlConteudo = new StringWriter();

                using (XmlWriter writer = XmlWriter.Create(xmlConteudo))
                {

                    // The stored last-use time is reset to now on every save.
                    _dataUltimaUtilizacao = DateTime.Now;

                    writer.WriteStartDocument();
                    writer.WriteStartElement("Parametro");
                    writer.WriteElementString("Codigo", Codigo.ToString());
                    writer.WriteElementString("Nome", Nome);
                    writer.WriteElementString("Cidade", Cidade);
                    writer.WriteElementString("Estado", Estado);
                    writer.WriteElementString("CNPJ", CNPJ);
                    // Dates are written as yyyy-MM-dd HH:mm:ss, so fractions of a second are lost
                    // across a save and reload.
                    writer.WriteElementString("DataGeracao", DataGeracao.ToString("yyyy-MM-dd HH:mm:ss"));
                    writer.WriteElementString("DataUltimaUtilizacao", DataUltimaUtilizacao.ToString("yyyy-MM-dd HH:mm:ss"));
                    writer.WriteElementString("StatusParametro", StatusParametro.ToString());
                    writer.WriteElementString("Key", Key);
                    // One Sistema element is written per list entry, with the child names
                    // LerParametro looks for, so a saved list reads back in the same order; null
                    // strings come back as empty.
                    writer.WriteStartElement("Sistemas");

                    foreach (Sistema Sis in SistemasCliente)
                    {
                        writer.WriteStartElement("Sistema");
                        writer.WriteElementString("Nome", Sis.Nome);
                        writer.WriteElementString("Sigla", Sis.Sigla);
                        writer.WriteElementString("NomeArquivo", Sis.NomeArquivo);
                        writer.WriteElementString("NomeSistema", Sis.NomeSistema);
                        writer.WriteElementString("VersaoAtual", Sis.VersaoAtual);
                        writer.WriteElementString("VersaoCliente", Sis.VersaoCliente);
                        writer.WriteElementString("DataVencimento", Sis.DataVencimento.ToString("yyyy-MM-dd HH:mm:ss"));
                        writer.WriteElementString("StatusVencimento", Sis.StatusVencimento);
                        writer.WriteEndElement();
                    }

                    // Closes Sistemas; the next call closes the Parametro root.
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                    writer.Flush();
                    writer.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.GravarLog(ex);
                return false;
            }
        }


        /// <summary>
        /// Criptografa o dado no XML que está na variavel xmlConteudo e grava no caminho informado o arquivo criptografado.
        /// </summary>
        private bool GerarArquivoCriptografado()
        {
            try
            {
                // Guards a write made before any build; after a successful write the buffer is
                // disposed, so only a new build makes a further write meaningful.
                if (xmlConteudo == null)
                    return false;


                string conteudoXML = xmlConteudo.ToString();
                // Encrypted with the same _ccc used for reading, so the file can be reopened by a
                // constructor that derives or receives the same key.
                conteudoXML = cripto.Criptografia(enumCriptoAcao.Criptografar, conteudoXML, _ccc);

                // Opened with append set to false, so any existing file at the upper-cased path is
                // overwritten.
                using (StreamWriter arq = new StreamWriter(PathArquivoParametro, false))
                {
                    arq.Write(conteudoXML);
                    arq.Flush();
                    arq.Close();
                }
                xmlConteudo.Close();
                xmlConteudo.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                Log.GravarLog(ex);
                return false;
            }
        }
        #endregion
        #endregion

        #region Sistemas

        public void IncluirSistema(Sistema sistema)
        {
            try
            {
                // Matches Sigla ignoring case; when nothing matches, Find returns null and
                // Remove(null) changes nothing, so this one path both replaces an entry and adds a
                // new one. A null Sigla met during the search throws, and the exception is only
                // logged.
                var antigoSistema = SistemasCliente.Find(x => x.Sigla.ToUpper() == sistema.Sigla.ToUpper());

                SistemasCliente.Remove(antigoSistema);
                // The new entry goes to the end, so replacing a system moves it and changes the
                // order in which it is saved.
                SistemasCliente.Add(sistema);
            }
            catch (Exception ex)
            {
                Log.GravarLog(ex);
            }
        }

        public void RemoverSistema(string siglaSistema)
        {
            try
            {
                // Uses the same case-insensitive match as IncluirSistema; only the first match is
                // removed, and an unknown sigla changes nothing.
                var antigoSistema = SistemasCliente.Find(x => x.Sigla.ToUpper() == siglaSistema.ToUpper());

                SistemasCliente.Remove(antigoSistema);
               
            }
            catch (Exception ex)
            {
                Log.GravarLog(ex);
            }
        }

        #endregion
        #region GravacaoParametroVisualBasic

        public bool GravarParametroVisualBasic()
        {

            // Follows the same two-step order as GravarParametro, but in the second layout and
            // with another cipher, writing to the same path.
            if (!GerarEstruturaXmlVisualBasic()) return false;

            return GerarArquivoCriptografadoVisualBasic();

        }

        #endregion

        #region Criação do parametro formato visual basic
        private bool GerarEstruturaXmlVisualBasic()
        {
            try
            {
                xmlConteudo = new StringWriter();

                // Output is indented, and with OmitXmlDeclaration set, the WriteStartDocument call
                // below writes no XML declaration.
                var xmlWriterSettings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };



                using (XmlWriter writer = XmlWriter.Create(xmlConteudo, xmlWriterSettings))
                {

                    _dataUltimaUtilizacao = DateTime.Now;


                    writer.WriteStartDocument();
                    writer.WriteStartElement("Parametros");
                    writer.WriteStartElement("Principal");
                    // Tipo, Versao, ExecucoesRestantes and the blank elements are written as fixed
                    // values, not taken from the object.
                    writer.WriteElementString("Tipo", "Novo");
                    writer.WriteElementString("Versao", "02.0001");
                    // Dates in this layout use dd/MM/yyyy, unlike the yyyy-MM-dd form of
                    // GerarEstruturaXml.
                    writer.WriteElementString("DataHoraVersao", _dataGeracao.ToString("dd/MM/yyyy HH:mm:ss"));
                    // Written as a date with no time, from the value set through
                    // DataVencimentoVisualBasic, not from the due dates of the systems.
                    writer.WriteElementString("DataVencimento", _dataVencimentoVisualBasic.ToString("dd/MM/yyyy"));
                    writer.WriteElementString("CodigoPridemex", _Codigo.ToString());
                    writer.WriteElementString("NomeCliente", _Nome);
                    writer.WriteElementString("CidadeCliente", _Cidade);
                    writer.WriteElementString("EstadoCliente", _Estado);
                    writer.WriteElementString("CNPJ", _CNPJ);
                    writer.WriteElementString("DataUltimaUtilizacao", _dataUltimaUtilizacao.ToString("dd/MM/yyyy HH:mm:ss"));
                    writer.WriteElementString("ExecucoesRestantes", "000");
                    writer.WriteElementString("Diretorio", string.Empty);
                    writer.WriteElementString("Serial", string.Empty);
                    writer.WriteElementString("Volume", string.Empty);
                    writer.WriteElementString("MacAddressTable", string.Empty);
                    writer.WriteElementString("LoginAdmin", string.Empty);
                    writer.WriteElementString("Senha",      "<SENHA_PLACEHOLDER>");
                    writer.WriteElementString("SenhaAdmin", "<SENHA_ADMIN_PLACEHOLDER>");
                    // The Key property is written under both element names.
                    writer.WriteElementString("ChaveImplantacao", Key);
                    writer.WriteElementString("InstallationKey", Key);

                    // Closes Principal before the Detalhes section starts.
                    writer.WriteEndElement();

                    writer.WriteStartElement("Detalhes");
                    // Each system becomes a Sistemas element carrying only its sigla and
                    // NomeSistema; the other children are left blank.
                    foreach (var sistemaCliente in SistemasCliente)
                    {

                        writer.WriteStartElement("Sistemas");
                        writer.WriteElementString("Sigla", sistemaCliente.Sigla);
                        writer.WriteElementString("DescricaoSistema", sistemaCliente.NomeSistema);
                        writer.WriteElementString("PridemexNomeBD", string.Empty);
                        writer.WriteElementString("PridemexServer", string.Empty);
                        writer.WriteElementString("PridemexTpBD", string.Empty);
                        writer.WriteElementString("PridemexArqsImagem", string.Empty);
                        writer.WriteElementString("PridemexArqParam", string.Empty);
                        writer.WriteElementString("PridemexArqDocumentos", string.Empty);
                        writer.WriteElementString("PridemexBackup", string.Empty);
                        writer.WriteElementString("PridemexScript", string.Empty);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.Flush();
                    writer.Close();

                }

                return true;
            }
            catch (Exception ex)
            {
                Log.GravarLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Criptografa o dado no XML que está na variavel xmlConteudo e grava no caminho informado o arquivo criptografado.
        /// </summary>
        private bool GerarArquivoCriptografadoVisualBasic()
        {
            try
            {
                if (xmlConteudo == null)
                    return false;


                string conteudoXML = xmlConteudo.ToString();
                // Uses a separate cipher class that takes no key, so _ccc plays no part in this
                // layout.
                Pridemex.Cripto.Library.clsCripto cripto = new Pridemex.Cripto.Library.clsCripto();
                conteudoXML = cripto.RetornaStringCriptografadaVisualBasic(conteudoXML);

                // Overwrites the file at the upper-cased path, the same target
                // GerarArquivoCriptografado writes to.
                using (StreamWriter arq = new StreamWriter(PathArquivoParametro, false))
                {
                    arq.Write(conteudoXML);
                    arq.Flush();
                    arq.Close();
                }
                xmlConteudo.Close();
                xmlConteudo.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                Log.GravarLog(ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Prefixes for the log lines this class writes.
        /// </summary>
        private enum eParamLogType
        {
            ErroSistema,
            AvisoSistema
        }

        /// <summary>
        /// Parameter status as read from the StatusParametro element: validation refuses N as not
        /// yet released and B as blocked, so A is the only value that lets it continue.
        /// </summary>
        public enum eStatusParametro: byte
        {
            N,
            A,
            B
        }


        #region Metodos de Validacao

        /// <summary>
        /// Matches Sigla exactly, case included, unlike the case-insensitive match of
        /// IncluirSistema and RemoverSistema; with duplicate siglas, the first entry wins here and
        /// in the lookups below.
        /// </summary>
        public bool ExisteSistema(string sgSistema)
        {
            if (_sistemasCliente != null)
            {
                var sis = _sistemasCliente.Where(I => I.Sigla == sgSistema).FirstOrDefault();

                if (sis != null)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        private DateTime RetornarDataVencimento(string sgSistema)
        {
            // Stays DateTime.MinValue when the system is not in the list.
            DateTime data = DateTime.MinValue;

            if (_sistemasCliente != null)
            {
                var sistema = _sistemasCliente.Where(I => I.Sigla == sgSistema).FirstOrDefault();

                if (sistema != null)
                {
                  data = sistema.DataVencimento;
                }
            }

            return data;
        }

        /// <summary>
        /// True only when the system is in the list and its due date falls before today.
        /// </summary>
        private Boolean ParametroEstaVencido(string sgSistema)
        {
            Boolean retVencido = false;

            if (_sistemasCliente != null)
            {
                var sistema = _sistemasCliente.Where(I => I.Sigla == sgSistema).FirstOrDefault();

                if (sistema != null)
                {
                    // Only the date parts are compared, so a system due today is not expired and
                    // one due yesterday is, whatever the times.
                    var dataVencimento = new DateTime(sistema.DataVencimento.Year, sistema.DataVencimento.Month, sistema.DataVencimento.Day);
                    var dataHoje = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    if (dataVencimento < dataHoje)
                    {
                        retVencido = true;
                    }
                }
            }

            return retVencido;

        }

        private string RetornarStatusParametro(string sgSistema)
        {
            string ret = string.Empty;

            if (_sistemasCliente != null)
            {
                var sistema = _sistemasCliente.Where(I => I.Sigla == sgSistema).FirstOrDefault();

                if (sistema != null)
                {
                    ret = sistema.StatusVencimento;
                }
            }
            
            // Also copied into the public field read through StatusVencimento.
            _statusVencimento = ret;
            return ret;

        }

        public void ValidarSistemaPRIDEMEX(int codigoPridemexCliente, string sgSistema)
        {
            try
            {
                
                // The client code is checked first; a mismatch is thrown, then logged and rethrown
                // by the catch below.
                if (Codigo != codigoPridemexCliente)
                    throw new ApplicationException("\\r\\nMensagem: Parâmetro não corresponde ao Cliente informado.");

                ValidarSistemaPRIDEMEX(sgSistema);
            }
            catch (Exception ex)
            {
                Log.GravarLog(eParamLogType.ErroSistema.ToString(), ex);
                throw ex;
            }
        }

        public void ValidarSistemaPRIDEMEX(int cdCliente, string key, string sgSistema)
        {
            var reg = new Registro();

            // The server check must pass before anything else; when it passes and reg.isM is true,
            // the parameter checks are skipped entirely.
            if (!reg.ValidarSegurancaServidor(cdCliente, key))
                throw new ApplicationException("\\r\\nNão foi possível validar o Servidor ou Servidor não possui permissão de acesso ao sistema.");

            if (!reg.isM) ValidarSistemaPRIDEMEX(sgSistema);
        }

        private void ValidarSistemaPRIDEMEX(string sgSistema)
        {
            try
            {
                // Checks run in this order: status N, status B, then a missing system; only after
                // all three pass come the notice email and the due-date rules.
                if (_StatusParametro == eStatusParametro.N)
                    throw new ApplicationException("\\r\\nMensagem: Parâmetro ainda não liberado.");

                //Parametro esta bloqueado
                if (_StatusParametro == eStatusParametro.B)
                    throw new ApplicationException("\\r\\nMensagem: Parâmetro bloquado. Solicite o desbloqueio junto a PRIDEMEX.");

                //Sistema nao existe na lista do parametro
                if (!ExisteSistema(sgSistema))
                    throw new ApplicationException("\\r\\nMensagem: O sistema " + sgSistema + " não está liberado para o Cliente.");

                // Runs on every validation that gets this far, before the expiry rule; whether
                // mail is actually sent is decided inside, by the days left and the configured
                // address.
                EnviarEmailParaAdministrador(sgSistema, ParametroEstaVencido(sgSistema));

                
                //Parametro vencido
                if (ParametroEstaVencido(sgSistema))
                {
                    // A locally expired system can be refused only when the remote check also
                    // reports it expired, or when that check fails, since it returns true on
                    // error.
                    if (ParametroEstaVencidoNaPRIDEMEX(sgSistema))
                    {
                        // When StatusVencimento is empty, an expired system is always refused.
                        if (string.IsNullOrEmpty(RetornarStatusParametro(sgSistema)))
                            throw new ApplicationException("\\r\\nMensagem: Parâmetro está vencido. Solicitar a ativação do Parâmetro.");
                        
			                  var sgSistemasBloqueados = "ALMO,COMP,FOLH,ISS,IPTU,SANE,FAED,BIBL,SAUD,LEIS,FROT,CEMI,PROT,OUVI,PATR,CONT,OBRA,PREV,EDUC";

                        // With status SL, an expired system is refused only when its sigla is not
                        // found in the list above, so SL with FOLH passes; any other non-empty
                        // status lets an expired system through.
                        if (RetornarStatusParametro(sgSistema) == "SL" && sgSistemasBloqueados.IndexOf(sgSistema) == -1)
                            throw new ApplicationException("\\r\\nMensagem: Parâmetro está vencido. Solicitar a ativação do Parâmetro.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the ones thrown above, is logged here and rethrown to
                // the caller.
                Log.GravarLog(eParamLogType.ErroSistema.ToString(), ex);
                throw ex;
            }
        }

        private void EnviarEmailParaAdministrador(string sgSistema, bool isParametroVencido)
        {
            var emailTexto = new System.Text.StringBuilder();

            Boolean enviar = true;

            // For an expired system the notice is always eligible to send, and it quotes that
            // system's due date.
            if (isParametroVencido)
            {
                emailTexto.AppendLine("     Prezado Cliente,");
	            emailTexto.AppendLine(System.Environment.NewLine);
	            emailTexto.AppendLine("     O Parâmetro dos Sistemas WEB está vencido desde o dia " + RetornarDataVencimento(sgSistema).ToString("dd/MM/yyyy") + ".");
	            emailTexto.AppendLine(System.Environment.NewLine);
	            emailTexto.AppendLine("     Solicitar com a máxima urgência a sua atualização, pois a qualquer momento o sistema poderá ficar indisponível");
	            emailTexto.AppendLine(System.Environment.NewLine);
	            emailTexto.AppendLine("     Para atualizar o parâmetro utilize o sistema 'ATUCLI' fornecido pela PRIDEMEX.");
	            emailTexto.AppendLine(System.Environment.NewLine);
	            emailTexto.AppendLine("     Qualquer dúvida, entre em contato com os técnicos da PRIDEMEX, que te auxiliará na utilização do 'ATUCLI' e atualização do parâmetro.");
	            emailTexto.AppendLine(System.Environment.NewLine);

            }
            else
            {
                // Midnight today, so the day count measures from the start of today to the full
                // due date, time included.
                var dataHoje = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,0,0,0);

                // Whole days, truncated: due in 3 days at 00:00 gives 3, and due tomorrow at 18:00
                // gives 1.
                var dias = RetornarDataVencimento(sgSistema).Subtract(dataHoje).Days;
               
                // When the system is not expired, mail goes out only with 5 or fewer days left,
                // including 0 for a system due today.
                enviar = dias <= 5;

                emailTexto.AppendLine("     Prezado Cliente,");
                emailTexto.AppendLine(System.Environment.NewLine);
                emailTexto.AppendLine("     O Parâmetro dos Sistemas WEB vencerá " + (dias == 0 ? "hoje." : " em " + dias.ToString() + " dias."));
                emailTexto.AppendLine(System.Environment.NewLine);
                emailTexto.AppendLine("     Solicitar com a máxima urgência a sua atualização.");
                emailTexto.AppendLine(System.Environment.NewLine);
                emailTexto.AppendLine("     Para atualizar o parâmetro utilize o sistema 'ATUCLI' fornecido pela PRIDEMEX.");
                emailTexto.AppendLine(System.Environment.NewLine);
                emailTexto.AppendLine("     Qualquer dúvida, entre em contato com os técnicos da PRIDEMEX, que te auxiliará na utilização do 'ATUCLI' e atualização do parâmetro.");
                emailTexto.AppendLine(System.Environment.NewLine);
            }



            var emailHtml = new System.Text.StringBuilder();

            emailHtml.AppendLine("<div style=\"width:600px; position:relative; font-family: Tahoma, Arial, Verdana; background-repeat: repeat-y; margin: 0 auto; text-align:left; min-height:100%; padding: 15px;\">");
            emailHtml.AppendLine("     <div style=\"height:80px;\">");
            emailHtml.AppendLine("        <div style=\"float:left; width:530px; height: 80px; font-size: 24px; text-align: center; font-family: Verdana; font-weight:bolder; text-decoration: underline;\">Comunicado</div>");
            emailHtml.AppendLine("     </div>");
            emailHtml.AppendLine("     <div style=\"font-size: 10px; text-align: right; font-weight: bold;\">" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "</div>");
            emailHtml.AppendLine("     <hr style=\"margin: 0px;\" />");
            emailHtml.AppendLine("     <div style=\"font-size: 12px; text-align:justify; padding:10px 0px 25px 0px; font-family: Verdana;\">");
            // The plain-text body is reused inside the HTML, with each Environment.NewLine turned
            // into a line-break tag.
            emailHtml.AppendLine(emailTexto.ToString().Replace(System.Environment.NewLine, "<br />"));
            emailHtml.AppendLine("     </div>");
            emailHtml.AppendLine("     <hr style=\"margin: 0px;\" />");
            emailHtml.AppendLine("     <div style=\"font-size: 11px; text-align: justify; font-weight: bold;\">");
            emailHtml.AppendLine("        Empresa Fornecedora de Sistemas Ltda<br />");
            emailHtml.AppendLine("        Rua Exemplo, nº 100 - Centro - Cidade Exemplo - SP - Cep: 00000-000<br />");  
            emailHtml.AppendLine("        Fone/Fax: (00) 0000-0000<br />");
            emailHtml.AppendLine("        Website: <a class=\"link\" href=\"http://www.fornecedor.example\" target=\"_blank\">www.fornecedor.example</a>");
            emailHtml.AppendLine("     </div>");
            emailHtml.AppendLine("     <br/>");
            emailHtml.AppendLine("     <div style=\"font-size: 8px; text-align: justify; font-weight: bold;\">Favor não responder esse e-mail</div>");

            // Puts the client name from the parameter in the footer.
            emailHtml.AppendLine("     <div style=\"font-size: 8px; text-align: justify; font-weight: bold;\">(" + _Nome + ")</div>");


            emailHtml.AppendLine("</div>");

            try
            {
                // The recipient comes from the EmailAdministrador app setting; when that setting
                // is absent or empty, no mail is sent.
                string emailAdmin = ConfigurationManager.AppSettings["EmailAdministrador"] == null ? "" : ConfigurationManager.AppSettings["EmailAdministrador"].ToString();

                if (enviar && emailAdmin != "")
                {
                    SendMail mail = new SendMail();
                    // Send errors are caught below and only logged, so mail trouble never stops a
                    // validation.
                    mail.EnviaEmail("donotreply@fornecedor.example", emailAdmin, "Comunicado PRIDEMEX - Vencimento de Parâmetro dos Sistemas WEB", emailTexto.ToString(), emailHtml.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.GravarLog(eParamLogType.ErroSistema.ToString(), ex);
            }

        }

        private bool ParametroEstaVencidoNaPRIDEMEX(string sgSistema)
        {
            try
            {
                // Asks the update SOAP service whether this client code and system are expired on
                // its side.
                WSAtualizacaoSoapClient ws = new WSAtualizacaoSoapClient();
                WSValidacao wsValidacao = new WSValidacao();
                wsValidacao.ChaveExterna = "<WS_CHAVE_EXTERNA>";

                return ws.ParametroEstaVencidoNaPRIDEMEX(wsValidacao, Codigo, sgSistema);
            }
            catch (Exception ex)
            {
                Log.GravarLog(eParamLogType.ErroSistema.ToString(), ex);
                // Any failure counts as expired, which hands the decision to the local status
                // rules in ValidarSistemaPRIDEMEX.
                return true;
            }

        }

        #endregion

    }
}
