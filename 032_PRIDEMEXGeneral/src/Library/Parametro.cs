/*
 * Loads a customer licence parameter from a file, decrypts it, and checks whether a given system
 * code may run. The constructor checks that the file exists and calls getParametros. That method
 * reads the encrypted hex text either from INI keys Main00–Main09 and Detail00–Detail09 or, in the
 * older format, from the whole file. It decrypts the text in two Rijndael passes and reads the
 * result as XML into the private fields through fillParametros and fillSistemas. The
 * ValidarSistemaPRIDEMEX overloads then check client code, status, system list and expiry, and may
 * ask a remote service before rejecting an expired parameter. AlteraParametro decrypts the main
 * block, rewrites the expiry date and status, re-encrypts it and saves the file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Configuration;
using System.IO;

namespace PRIDEMEX.General.Library
{
    /// <summary>
    /// Holds one customer's licence parameter, loaded from a file that is encrypted in two layers.
    /// ValidarSistemaPRIDEMEX applies it to a single system code.
    /// </summary>
    public sealed class Parametro
    {
        private string _nomeCliente = "";
        private int _codigoPridemexCliente;
        private string _cidadeCliente = "";
        private string _estadoCliente = "";
        /// <summary>
        /// Expiry date from the DataVencimento element. ParametroEstaVencido and
        /// EnviarEmailParaAdministrador compare it by calendar day only.
        /// </summary>
        private DateTime _dataVencimento;
        /// <summary>
        /// Filled from DataHoraVersao. In the newer format, getParametros also adds it, formatted
        /// as "dd/MM/yyyy HH:mm:ss", to the second key for the detail block, so it must be loaded
        /// before that block is decrypted.
        /// </summary>
        private DateTime _dataGeracao;
        private string _cnpjCliente = "";

        private StatusParametro _statusParametroCliente;

        /// <summary>
        /// Stays null until fillSistemas runs, and fillSistemas replaces the whole list each time
        /// it runs.
        /// </summary>
        private List<Sistema> _sistemasCliente;

        /// <summary>
        /// Mapped from the upper-cased Tipo text in fillParametros. Validation rejects Novo and
        /// Bloqueado and accepts only EmUso.
        /// </summary>
        public enum StatusParametro
        {
            Novo = 0,
            EmUso = 1,
            Bloqueado = 2
        };

        /// <summary>
        /// Leaves every field at its default and loads no file, so SistemasCliente stays null until
        /// set another way.
        /// </summary>
        public Parametro()
        {
        }

        /// <summary>
        /// The member name is written into the log text by WriteParamLog, so renaming a member
        /// changes the logged message.
        /// </summary>
        private enum eParamLogType
        {
            ErroSistema = 0,
            AvisoSistema = 1
        };

        /// <summary>
        /// One path serves both the INI reader and the raw stream reads and writes, so it must
        /// point to the parameter file itself.
        /// </summary>
        private string _arquivoConfigCaminho = "";

        /// <summary>
        /// Any failure, whether a missing file, a decryption error or bad XML, is logged through
        /// WriteParamLog and then rethrown to the caller.
        /// </summary>
        public Parametro(string pCaminhoDoParametro)
        {
            try
            {
                _arquivoConfigCaminho = pCaminhoDoParametro;
                // getParametros fills the fields as a side effect, and its return value is
                // ignored.
                if (ExisteParametro()) getParametros();
                else
                    throw new ApplicationException("\r\nMensagem: Parametro Não Encontrado - Copie o parametro validado do sistema"
                        + " para o diretório de parametro");

              
            }
            catch (Exception ex)
            {
                WriteParamLog(eParamLogType.ErroSistema, ex);
                throw ex;
            }
        }

        public StatusParametro StatusParametroCliente
        {
            get
            {
                return _statusParametroCliente;
            }
            set
            {
                _statusParametroCliente = value;
            }
        }

        public int CodigoPridemexCliente
        {
            get
            {
                return _codigoPridemexCliente;
            }
            set
            {
                _codigoPridemexCliente = value;
            }
        }

        public string NomeCliente
        {
            get
            {
                return _nomeCliente;
            }
            set
            {
                _nomeCliente = value;
            }
        }
        public string CidadeCliente
        {
            get
            {
                return _cidadeCliente;
            }
            set
            {
                _cidadeCliente = value;
            }
        }

        public string EstadoCliente
        {
            get
            {
                return _estadoCliente;
            }
            set
            {
                _estadoCliente = value;
            }
        }

        public DateTime DataVencimento
        {
            get
            {
                return _dataVencimento;
            }
            set
            {
                _dataVencimento = value;
            }
        }

        public DateTime DataGeracao
        {
            get
            {
                return _dataGeracao;
            }
            set
            {
                _dataGeracao = value;
            }
        }

        public string CNPJCliente
        {
            get
            {
                return _cnpjCliente;
            }
            set
            {
                _cnpjCliente = value;
            }
        }

        /// <summary>
        /// Read-only reference to the internal list, so callers can still add or remove entries and
        /// this changes what ExisteSistema sees.
        /// </summary>
        public List<Sistema> SistemasCliente
        {
            get
            {
                return _sistemasCliente;
            }
        }

        /// <summary>
        /// Reverses encryptString in two layers. It first decrypts the hex input with a 256-bit key
        /// derived from pCryptoKeyOne, and the ASCII result is itself a hex string. That string is
        /// decrypted again with a key from pCryptoKeyTwo, and the ASCII result is returned.
        /// </summary>
        private string decryptParametros(string pCryptoValue,
                                            string pCryptoKeyOne,
                                            string pCryptoKeyTwo)
        {
            string output = "";
            string _s = "";

            //Declara os objetos
            XceedEncryptionLib.XceedEncryption objCrypt = new XceedEncryptionLib.XceedEncryption();
            XceedEncryptionLib.XceedRijndaelEncryptionMethod objMethod = new XceedEncryptionLib.XceedRijndaelEncryptionMethod();

            objCrypt.License("YOUR-XCEED-LICENSE-KEY");

            // The same passphrase must be given to both SetSecretKeyFromPassPhrase and the 256-bit
            // length, and the RFC 1423 padding must match the one encryptString used, or
            // decryption fails.
            objMethod.SetSecretKeyFromPassPhrase(pCryptoKeyOne, 256);
            objMethod.PaddingMethod = XceedEncryptionLib.EXEPaddingMethod.epmRFC1423;
            objCrypt.EncryptionMethod = objMethod;

            _s = null;
            Object enc = null;
            Object dec = null;

            // Hex2Bin returns an object, and it is passed by ref because the Decrypt call takes it
            // that way.
            enc = Hex2Bin(pCryptoValue);
            enc = objCrypt.Decrypt(ref enc, true);

            _s = System.Text.Encoding.ASCII.GetString((byte[])enc);

            // The first layer's plaintext is hex text, so it is converted back to bytes before the
            // second decryption.
            enc = Hex2Bin(_s);

            objCrypt = new XceedEncryptionLib.XceedEncryption();
            objMethod = new XceedEncryptionLib.XceedRijndaelEncryptionMethod();

            objCrypt.License("YOUR-XCEED-LICENSE-KEY");

            // A fresh encryption object and method are built for the second key rather than
            // reusing the first pair.
            objMethod.SetSecretKeyFromPassPhrase(pCryptoKeyTwo, 256);
            objMethod.PaddingMethod = XceedEncryptionLib.EXEPaddingMethod.epmRFC1423;
            objCrypt.EncryptionMethod = objMethod;

            dec = objCrypt.Decrypt(ref enc, true);

            output = System.Text.Encoding.ASCII.GetString((byte[])dec);

            return output;
        }

        /// <summary>
        /// The result is always null, and the parsed data lands in the instance fields. The steps
        /// run in order: read the hex, decrypt the main block, fill the client fields, and then, in
        /// the newer format only, decrypt the detail block with a key that depends on those fields
        /// and fill the system list.
        /// </summary>
        private DataSet getParametros()
        {
            DataSet dsParametro = new DataSet();

            StreamReader rd;
            TextReader reader = null;
            string outputString = "";
            string arquivoParametroMain = "";
            string arquivoParametroDetail = "";
            string txtCryptoKeyOne = "";
            string txtCryptoKeyTwo = "";
            bool parametroAntigo = false;

            clsIniFile objIni = new clsIniFile(_arquivoConfigCaminho);

            try
            {
                // Ten numbered keys, Main00 to Main09 and likewise for Detail, are read and joined
                // in order, so a long hex string can be split across several INI entries. Missing
                // keys add whatever iniReadValue returns for them.
                for (int i = 0; i < 10; i++)
                {
                    arquivoParametroMain += objIni.iniReadValue("Main" + i.ToString("00"), "PRIDEMEX");
                    arquivoParametroDetail += objIni.iniReadValue("Detail" + i.ToString("00"), "PRIDEMEX");
                }

                // If no Main key held any text, the file is taken to be the older format, in which
                // the whole file is one encrypted block.
                parametroAntigo = (arquivoParametroMain.Length == 0);

                if (parametroAntigo)
                {
                    rd = new System.IO.StreamReader(_arquivoConfigCaminho);
                    // Line breaks are removed so that Hex2Bin sees a continuous run of hex pairs.
                    arquivoParametroMain = rd.ReadToEnd().Replace(Environment.NewLine, "");
                    rd.Close();
                }

                txtCryptoKeyOne = "CRYPTO_KEY_ONE_PLACEHOLDER";
                txtCryptoKeyTwo = "CRYPTO_KEY_TWO_PLACEHOLDER";
                // Both formats decrypt the main block with the same fixed pair of keys.
                outputString = this.decryptParametros(arquivoParametroMain,
                                                                        txtCryptoKeyOne,
                                                                        txtCryptoKeyTwo);

                if (!parametroAntigo)
                {
                    // In the newer format the decrypted main XML carries Detalhes wrapper tags,
                    // which are removed before ReadXml so that the Principal table parses the same
                    // way as in the older format.
                    outputString = outputString.Replace("<Detalhes>", string.Empty);
                    outputString = outputString.Replace("</Detalhes>", string.Empty);
                }

                reader = new StringReader(outputString);
                dsParametro.ReadXml(reader);

                // Must run before the detail decryption below, because that key is built from
                // _codigoPridemexCliente and _dataGeracao.
                fillParametros(dsParametro, parametroAntigo);

                if (!parametroAntigo)
                {
                    // The second key is the base key followed by the client code and the
                    // generation timestamp. For example, code 42 adds "42" and then the date text,
                    // so a detail block only opens for the customer and version it was made for.
                    outputString = this.decryptParametros(arquivoParametroDetail,
                                                                        txtCryptoKeyOne,
                                                                        txtCryptoKeyTwo + _codigoPridemexCliente + _dataGeracao.ToString("dd/MM/yyyy HH:mm:ss"));

                    reader.Dispose();
                    reader = new StringReader(outputString);

                    dsParametro.Dispose();
                    dsParametro = new DataSet();
                    dsParametro.ReadXml(reader);

                    fillSistemas(dsParametro);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return null;
        }

        /// <summary>
        /// Reads the first row of the Principal table only. The numeric and date fields are parsed
        /// with the current culture, so a value that does not parse throws a FormatException.
        /// </summary>
        private void fillParametros(DataSet pParametro, bool pParametroAntigo)
        {
            if (pParametro == null) return;

            // The comparison ignores case, so "emuso" maps to EmUso. Any other Tipo value leaves
            // the status unchanged, which is Novo on a new instance.
            switch (pParametro.Tables["Principal"].Rows[0]["Tipo"].ToString().ToUpper())
            {
                case "NOVO":
                    StatusParametroCliente = StatusParametro.Novo;
                    break;
                case "EMUSO":
                    StatusParametroCliente = StatusParametro.EmUso;
                    break;
                case "BLOQUEADO":
                    StatusParametroCliente = StatusParametro.Bloqueado;
                    break;
            }

            _codigoPridemexCliente = int.Parse(pParametro.Tables["Principal"].Rows[0]["CodigoPridemex"].ToString());
            _nomeCliente = pParametro.Tables["Principal"].Rows[0]["NomeCliente"].ToString();
            _cidadeCliente = pParametro.Tables["Principal"].Rows[0]["CidadeCliente"].ToString();
            _estadoCliente = pParametro.Tables["Principal"].Rows[0]["EstadoCliente"].ToString();
            _dataVencimento = DateTime.Parse(pParametro.Tables["Principal"].Rows[0]["DataVencimento"].ToString());
            _dataGeracao = DateTime.Parse(pParametro.Tables["Principal"].Rows[0]["DataHoraVersao"].ToString());
            _cnpjCliente = pParametro.Tables["Principal"].Rows[0]["CNPJ"].ToString();

            // In the older format the Sistemas table sits in the same XML as Principal. The newer
            // format loads it from the detail block instead.
            if (pParametroAntigo)
                fillSistemas(pParametro);
        }

        /// <summary>
        /// Turns pairs of hex digits into bytes. For example, "4F0A" gives the bytes 79 and 10.
        /// </summary>
        private object Hex2Bin(string _Linha)
        {
            // The array has one more element than there are hex pairs, so its last byte stays
            // zero. An odd final digit is never parsed.
            Byte[] _bytes = new Byte[(_Linha.Length / 2) + 1];
            Int32 contador = 1;
            Int32 baitizador = 0;
            StringBuilder valor = new StringBuilder();
            Char[] _chars = null;

            _chars = System.Text.ASCIIEncoding.ASCII.GetChars(System.Text.ASCIIEncoding.ASCII.GetBytes(_Linha));

            foreach (Char _char in _chars)
            {
                valor.Append(_char.ToString());

                // contador starts at 1 and is reset to 0 before the increment below, so every
                // second character completes a pair.
                if (contador == 2)
                {
                    contador = 0;
                    // Parses the pair as a hexadecimal Int32 and then turns it into a byte through
                    // its decimal text. A non-hex character throws a FormatException.
                    _bytes[baitizador] = Byte.Parse(Int32.Parse(valor.ToString(), System.Globalization.NumberStyles.HexNumber).ToString());
                    valor.Remove(0, valor.Length);
                    baitizador++;
                }

                contador++;
            }

            return _bytes;
        }

        public bool ExisteParametro()
        {
            return File.Exists(_arquivoConfigCaminho);
        }

        /// <summary>
        /// Matches the code against SiglaSistema with case ignored by upper-casing both sides. A
        /// blank or whitespace-only code returns false without looking at the list.
        /// </summary>
        public bool ExisteSistema(string pSistema)
        {
            if (pSistema.Trim() != "")
                foreach (Sistema s in _sistemasCliente)
                    if (string.Equals(s.SiglaSistema.ToString().ToUpper(), pSistema.ToUpper()))
                        return true;

            return false;
        }

        /// <summary>
        /// Columns are read by position: column 0 is the system code and column 1 is its name. The
        /// list is rebuilt from scratch, so entries from an earlier load are dropped.
        /// </summary>
        private void fillSistemas(DataSet pParametro)
        {
            if (pParametro == null) return;

            _sistemasCliente = new List<Sistema>();

            foreach (DataRow wLinha in pParametro.Tables["Sistemas"].Rows)
            {
                Sistema s = new Sistema();
                s.SiglaSistema = wLinha[0].ToString();
                s.NomeSistema = wLinha[1].ToString();

                _sistemasCliente.Add(s);
            }
        }

        /// <summary>
        /// Compares calendar days only. The parameter counts as expired only when its expiry day is
        /// strictly before the current day, so on the expiry day itself it is still valid.
        /// </summary>
        public Boolean ParametroEstaVencido(DateTime dataAtualServidor)
        {
            Boolean isParametroVencido = false;

            DateTime pDataVencimento = new DateTime(this.DataVencimento.Year,
                                                        this.DataVencimento.Month,
                                                        this.DataVencimento.Day);
            DateTime dataAtual;

            // DateTime.MinValue means that no server date was supplied, and the local clock is
            // used instead.
            if (dataAtualServidor != DateTime.MinValue)
                dataAtual = new DateTime(dataAtualServidor.Year, dataAtualServidor.Month, dataAtualServidor.Day);
            else
                dataAtual = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

            if (pDataVencimento < dataAtual)
            {
                isParametroVencido = true;
            }

            return isParametroVencido;
        }

        /// <summary>
        /// Errors from the logging call itself are caught and discarded, so logging never replaces
        /// or hides the exception that the caller is handling.
        /// </summary>
        private void WriteParamLog(eParamLogType logType, Exception ex)
        {
            try
            {
                PRIDEMEX.General.Error.ErrorTrap erro = new PRIDEMEX.General.Error.ErrorTrap();
                erro.ErrTrap(ex, ((eParamLogType)(logType)).ToString() + " - Validar Parâmetro da PRIDEMEX");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Checks the client code and then runs the main validation with DateTime.MinValue, which
        /// makes the expiry check use the local clock.
        /// </summary>
        public void ValidarSistemaPRIDEMEX(int pcodigoPridemexCliente, string psiglaSistema)
        {
            try
            {
                if (this.CodigoPridemexCliente != pcodigoPridemexCliente)
                    throw new ApplicationException("\r\nMensagem: Parâmetro não corresponde ao Cliente informado.");

                // Exceptions from the inner overload pass through this catch and are rethrown
                // unchanged in type.
                ValidarSistemaPRIDEMEX(psiglaSistema, DateTime.MinValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same as the overload above, but it passes the caller's server date on to the expiry
        /// check.
        /// </summary>
        public void ValidarSistemaPRIDEMEX(int pcodigoPridemexCliente, string psiglaSistema, DateTime dataAtualServidor)
        {
            try
            {
                if (this.CodigoPridemexCliente != pcodigoPridemexCliente)
                    throw new ApplicationException("\r\nMensagem: Parâmetro não corresponde ao Cliente informado.");

                ValidarSistemaPRIDEMEX(psiglaSistema, dataAtualServidor);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The checks run in order: status Novo, status Bloqueado, then whether the system is
        /// enabled. After that it sends the expiry notice and finally checks expiry. An expired
        /// parameter throws only if the remote check also reports it as expired.
        /// </summary>
        public void ValidarSistemaPRIDEMEX(string psiglaSistema, DateTime dataAtualServidor)
        {
            try
            {
                if (this.StatusParametroCliente == StatusParametro.Novo)
                    throw new ApplicationException("\r\nMensagem: Parâmetro ainda não liberado.");

                if (this.StatusParametroCliente == StatusParametro.Bloqueado)
                    throw new ApplicationException("\r\nMensagem: Parâmetro bloquado. Solicite o desbloqueio junto a PRIDEMEX.");

                // Needs SistemasCliente to have been filled. A system that is not in the list is
                // rejected before any mail or remote call happens.
                if (!this.ExisteSistema(psiglaSistema))
                    throw new ApplicationException("\r\nMensagem: O sistema " + psiglaSistema + " não está liberado para o Cliente.");

                // Runs before the expiry rejection, so the administrator is told about expiry even
                // when this call goes on to throw.
                EnviarEmailParaAdministrador(psiglaSistema, ParametroEstaVencido(dataAtualServidor));

                if (this.ParametroEstaVencido(dataAtualServidor))
                {
                    if (ParametroEstaVencidoNaPRIDEMEX(this.CodigoPridemexCliente, psiglaSistema))
                        throw new ApplicationException("\r\nMensagem: Parâmetro está vencido. Solicitar a ativação do Parâmetro.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Asks the remote service for two dates joined by '|', the client's last access first and
        /// the server date second. If the server date is on or after the day of the last access,
        /// the parameter is treated as not expired there.
        /// </summary>
        private Boolean ParametroEstaVencidoNaPRIDEMEX(int pcodigoPridemexCliente, string psiglaSistema)
        {
            try
            {
                ServicePRIDEMEX.ServiceSoapClient _cnServicePRIDEMEX = new ServicePRIDEMEX.ServiceSoapClient();
                ServicePRIDEMEX.clsValidacao DadosValidacao = new ServicePRIDEMEX.clsValidacao();
                DadosValidacao.Chave = "SERVICE_VALIDATION_KEY_PLACEHOLDER";
                string retorno = _cnServicePRIDEMEX.GetDadosServidorParametro(DadosValidacao, pcodigoPridemexCliente);

                // Data no servidor PRIDEMEX
                DateTime dataAtualServidor;
                // Both parts are parsed with Convert.ToDateTime under the current culture. A reply
                // with no '|' throws IndexOutOfRangeException, and the catch below turns that into
                // true.
                dataAtualServidor = Convert.ToDateTime(retorno.Split('|')[1]);

                // Data de última requisição por parte do cliente
                DateTime dataUltimoAcessoSistema;
                dataUltimoAcessoSistema = Convert.ToDateTime(retorno.Split('|')[0]);
                // Only the day of the last access is kept. For example, a server time at 09:00 on
                // that same day is still on or after midnight, so the result is false.
                dataUltimoAcessoSistema = new DateTime(dataUltimoAcessoSistema.Year,
                                                        dataUltimoAcessoSistema.Month,
                                                        dataUltimoAcessoSistema.Day);

                if (dataAtualServidor >= dataUltimoAcessoSistema)
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as an unreachable service or a bad reply, is logged and
                // counted as expired. The caller then rejects a parameter that has expired
                // locally.
                WriteParamLog(eParamLogType.ErroSistema, ex);
                return true;
            }
        }

        /// <summary>
        /// Builds a Portuguese notice as plain text and wraps it in an HTML version. It mails both
        /// only when the EmailAdministrador app setting is non-empty and the warning applies. Send
        /// failures and exceptions are logged and never thrown.
        /// </summary>
        private void EnviarEmailParaAdministrador(string psiglaSistema, Boolean isParametroVencido)
        {
            StringBuilder mensagem = new StringBuilder();
            Boolean mostrarAviso = true;

            // An expired parameter always sets off the mail, since mostrarAviso keeps its initial
            // value of true.
            if (isParametroVencido)
            {
                mensagem.AppendLine("     Prezado Cliente,");
                mensagem.AppendLine(Environment.NewLine);
                mensagem.AppendLine("     O Parâmetro dos Sistemas WEB está vencido desde o dia " + this.DataVencimento.ToString("dd/MM/yyyy") + ".");
                mensagem.AppendLine(Environment.NewLine);
                mensagem.AppendLine("     Solicitar com a máxima urgência a sua atualização, pois a qualquer momento o sistema poderá ficar indisponível");
                mensagem.AppendLine(Environment.NewLine);
                mensagem.AppendLine("     Para atualizar o parâmetro utilize o sistema 'ATUCLI' fornecido pela PRIDEMEX.");
                mensagem.AppendLine(Environment.NewLine);
                mensagem.AppendLine("     Qualquer dúvida, entre em contato com os técnicos da PRIDEMEX, que te auxiliará na utilização do 'ATUCLI' e atualização do parâmetro.");
                mensagem.AppendLine(Environment.NewLine);
            }
            else
            {
                // The day count below uses the local clock, not the server date that the expiry
                // check may have used.
                DateTime pDataVencimento = new DateTime(DateTime.Now.Year,
                                                        DateTime.Now.Month,
                                                        DateTime.Now.Day,
                                                        0, 0, 0);

                //diferença em dias
                int qtDiasVencido = this.DataVencimento.Subtract(pDataVencimento).Days;
                // For example, an expiry three days from today gives 3, which is at most 5, so a
                // mail is sent. An expiry ten days away gives 10, and no mail is sent.
                mostrarAviso = qtDiasVencido <= 5;

                mensagem.AppendLine("     Prezado Cliente,");
                mensagem.AppendLine(Environment.NewLine);
                // A count of 0 gives the word for "today". Any other count is written as a number
                // of days.
                mensagem.AppendLine("     O Parâmetro dos Sistemas WEB vencerá " + ((qtDiasVencido == 0) ? "hoje." : " em " + qtDiasVencido.ToString() + " dias."));
                mensagem.AppendLine(Environment.NewLine);
                mensagem.AppendLine("     Solicitar com a máxima urgência a sua atualização.");
                mensagem.AppendLine(Environment.NewLine);
                mensagem.AppendLine("     Para atualizar o parâmetro utilize o sistema 'ATUCLI' fornecido pela PRIDEMEX.");
                mensagem.AppendLine(Environment.NewLine);
                mensagem.AppendLine("     Qualquer dúvida, entre em contato com os técnicos da PRIDEMEX, que te auxiliará na utilização do 'ATUCLI' e atualização do parâmetro.");
                mensagem.AppendLine(Environment.NewLine);
            }

            StringBuilder mensagemMail = new StringBuilder();
            mensagemMail.AppendLine("<div style=\"width:600px; position:relative; font-family: Tahoma, Arial, Verdana; background-repeat: repeat-y; margin: 0 auto; text-align:left; min-height:100%; padding: 15px;\">");
            mensagemMail.AppendLine("     <div style=\"height:80px;\">");
            mensagemMail.AppendLine("        <div style=\"float:left; width:530px; height: 80px; font-size: 24px; text-align: center; font-family: Verdana; font-weight:bolder; text-decoration: underline;\">Comunicado</div>");
            mensagemMail.AppendLine("     </div>");
            mensagemMail.AppendLine("     <div style=\"font-size: 10px; text-align: right; font-weight: bold;\">" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "</div>");
            mensagemMail.AppendLine("     <hr style=\"margin: 0px;\" />");
            mensagemMail.AppendLine("     <div style=\"font-size: 12px; text-align:justify; padding:10px 0px 25px 0px; font-family: Verdana;\">");
            // Environment.NewLine is replaced with <br />, so the blank lines that
            // AppendLine(Environment.NewLine) added become HTML line breaks.
            mensagemMail.AppendLine(mensagem.ToString().Replace(Environment.NewLine, "<br />"));
            mensagemMail.AppendLine("     </div>");
            mensagemMail.AppendLine("     <hr style=\"margin: 0px;\" />");
            mensagemMail.AppendLine("     <div style=\"font-size: 11px; text-align: justify; font-weight: bold;\">");
            mensagemMail.AppendLine("        PRIDEMEX - Fornecedor de Sistemas Ltda<br />");
            mensagemMail.AppendLine("        Rua Exemplo, nº 100 - Centro - Cidade Exemplo - SP - Cep: 00000-000<br />");
            mensagemMail.AppendLine("        Fone/Fax: (00) 0000-0000<br />");
            mensagemMail.AppendLine("        Website: <a class=\"link\" href=\"http://www.fornecedor.example\" target=\"_blank\">www.fornecedor.example</a>");
            mensagemMail.AppendLine("     </div>");
            mensagemMail.AppendLine("     <br/>");
            mensagemMail.AppendLine("     <div style=\"font-size: 8px; text-align: justify; font-weight: bold;\">Favor não responder esse e-mail</div>");
            mensagemMail.AppendLine("     <div style=\"font-size: 8px; text-align: justify; font-weight: bold;\">(" + this._nomeCliente + ")</div>");
            mensagemMail.AppendLine("</div>");


            try
            {
                string pEmailAdministrador;
                // A missing setting is treated the same as an empty one, which turns mailing off.
                pEmailAdministrador = ConfigurationManager.AppSettings["EmailAdministrador"] == null ? "" : ConfigurationManager.AppSettings["EmailAdministrador"].ToString();

                if (mostrarAviso && pEmailAdministrador != "")
                {
                    PRIDEMEX.Framework.General.Library.SendMail clsEmail = new PRIDEMEX.Framework.General.Library.SendMail();
                    // EnviaEmail reports failure through its return value, and its MensagemErro
                    // text is logged as a new exception.
                    if (!clsEmail.EnviaEmail("donotreply@fornecedor.example",
                                        pEmailAdministrador,
                                        "Comunicado PRIDEMEX - Vencimento de Parâmetro dos Sistemas WEB",
                                        mensagem.ToString(),
                                        mensagemMail.ToString()))
                        WriteParamLog(eParamLogType.ErroSistema, new Exception(clsEmail.MensagemErro));
                }
            }
            catch (Exception ex)
            {
                WriteParamLog(eParamLogType.ErroSistema, ex);
            }
        }

        /// <summary>
        /// Rewrites only the main block. It swaps the expiry date, sets the status from novaData
        /// against DataServidor, re-encrypts the block and writes the file back. Returns false
        /// after logging any exception, so callers must check the result.
        /// </summary>
        public Boolean AlteraParametro(DateTime novaData, DateTime DataServidor)
        {
            DataSet dsParametro = new DataSet();

            StreamReader rd;
            TextReader reader = null;
            DateTime antigaData;
            string outputString = "";
            string arquivoParametroMain = "";
            string arquivoParametroDetail = "";
            string txtCryptoKeyOne = "";
            string txtCryptoKeyTwo = "";
            bool parametroAntigo = false;

            clsIniFile objIni = new clsIniFile(_arquivoConfigCaminho);

            try
            {
                // Clears the file's hidden attribute through the attrib command before the file is
                // read and overwritten.
                this.DesocultarParametro(_arquivoConfigCaminho);

                string conteudo = "";
                // The raw file text is kept so that the encrypted main block can be replaced
                // inside it, leaving any other content as it was.
                StreamReader ler = new StreamReader(_arquivoConfigCaminho);
                using (ler)
                {
                    conteudo = ler.ReadToEnd();
                    ler.Close();
                    ler.Dispose();
                }

                for (int i = 0; i < 10; i++)
                {
                    arquivoParametroMain += objIni.iniReadValue("Main" + i.ToString("00"), "PRIDEMEX");
                    arquivoParametroDetail += objIni.iniReadValue("Detail" + i.ToString("00"), "PRIDEMEX");
                }

                // Detects the format in the same way as getParametros, by whether any Main key
                // held text.
                parametroAntigo = (arquivoParametroMain.Length == 0);

                if (parametroAntigo)
                {
                    rd = new System.IO.StreamReader(_arquivoConfigCaminho);
                    arquivoParametroMain = rd.ReadToEnd().Replace(Environment.NewLine, "");
                    rd.Close();
                    rd.Dispose();
                }

                txtCryptoKeyOne = "CRYPTO_KEY_ONE_PLACEHOLDER";
                txtCryptoKeyTwo = "CRYPTO_KEY_TWO_PLACEHOLDER";
                outputString = this.decryptParametros(arquivoParametroMain,
                                                                        txtCryptoKeyOne,
                                                                        txtCryptoKeyTwo);

                reader = new StringReader(outputString);
                dsParametro.ReadXml(reader);

                // The old date is read only to build the exact element text that the replacement
                // below searches for.
                antigaData = DateTime.Parse(dsParametro.Tables["Principal"].Rows[0]["DataVencimento"].ToString());

                dsParametro.Dispose();

                // A plain text replacement, so the date changes only if the XML holds it in
                // exactly dd/MM/yyyy form between DataVencimento tags.
                outputString = outputString.Replace("<DataVencimento>" + antigaData.ToString("dd/MM/yyyy") + "</DataVencimento>",
                                                    "<DataVencimento>" + novaData.ToString("dd/MM/yyyy") + "</DataVencimento>");

                // A new date on or after the server date unblocks an EmUso parameter, and an
                // earlier one blocks it. A parameter whose Tipo is Novo is left unchanged in both
                // cases.
                if (novaData >= DataServidor)
                    outputString = outputString.Replace("<Tipo>Bloqueado</Tipo>", "<Tipo>EmUso</Tipo>");
                else
                    outputString = outputString.Replace("<Tipo>EmUso</Tipo>", "<Tipo>Bloqueado</Tipo>");

                //Encripta o arquivo  com a nova data
                outputString = this.encryptString(outputString,
                                                    txtCryptoKeyTwo,
                                                    txtCryptoKeyOne);

                //Substitui o arquivo antigo pelo novo
                conteudo = conteudo.Replace(arquivoParametroMain, outputString);

                // Overwrites the whole file with conteudo, in which the old encrypted main text
                // has been replaced by the newly encrypted one.
                StreamWriter sw = new StreamWriter(_arquivoConfigCaminho);
                using (sw)
                {
                    sw.Write(conteudo);
                    sw.Close();
                    sw.Dispose();
                }

                return true;
            }
            catch (Exception ex)
            {
                Framework.General.Library.Log.GravarLog("Erro em ClsParametro() - Gravação do parâmetro.", ex);
                return false;
            }
        }

        private void DesocultarParametro(string strCaminhoArquivo)
        {
            System.Diagnostics.Process p = System.Diagnostics.Process.Start("attrib",
                                                                    " -h \"" + strCaminhoArquivo + "\"");
        }

        /// <summary>
        /// Mirrors decryptParametros in reverse. Plaintext is encrypted with pCryptoKeyOne,
        /// hex-encoded, encrypted again with pCryptoKeyTwo and hex-encoded again. AlteraParametro
        /// passes the keys swapped, so the outer layer uses the key that decryptParametros applies
        /// first.
        /// </summary>
        private string encryptString(string input,
                                            string pCryptoKeyOne,
                                            string pCryptoKeyTwo)
        {
            // Text is encoded as ASCII, so any non-ASCII character, such as an accented letter,
            // becomes '?' and will not survive the round trip.
            Object enc = System.Text.ASCIIEncoding.ASCII.GetBytes(input);
            string output = "";
            Object dec = null;
            Object dec2 = null;

            //Declara os objetos
            XceedEncryptionLib.XceedEncryption objCrypt = new XceedEncryptionLib.XceedEncryption();
            XceedEncryptionLib.XceedRijndaelEncryptionMethod objMethod = new XceedEncryptionLib.XceedRijndaelEncryptionMethod();

            objCrypt.License("YOUR-XCEED-LICENSE-KEY");

            objMethod.EncryptionMode = XceedEncryptionLib.EXEEncryptionMode.emoFreeBlocks;
            objMethod.SetSecretKeyFromPassPhrase(pCryptoKeyOne, 256);
            objMethod.PaddingMethod = XceedEncryptionLib.EXEPaddingMethod.epmRFC1423;
            objCrypt.EncryptionMethod = objMethod;

            dec = objCrypt.Encrypt(ref enc, true);

            // The inner layer is stored as hex text, which is what decryptParametros expects after
            // its first decryption.
            dec = Bin2Hex((byte[])dec);

            //Declara os objetos
            objCrypt = new XceedEncryptionLib.XceedEncryption();
            objMethod = new XceedEncryptionLib.XceedRijndaelEncryptionMethod();

            objCrypt.License("YOUR-XCEED-LICENSE-KEY");

            objMethod.EncryptionMode = XceedEncryptionLib.EXEEncryptionMode.emoFreeBlocks;
            objMethod.SetSecretKeyFromPassPhrase(pCryptoKeyTwo, 256);
            objMethod.PaddingMethod = XceedEncryptionLib.EXEPaddingMethod.epmRFC1423;
            objCrypt.EncryptionMethod = objMethod;

            // The hex string is encoded back to ASCII bytes so that the second layer encrypts the
            // hex text itself rather than the raw cipher bytes.
            Object Buffer_Hex = System.Text.ASCIIEncoding.ASCII.GetBytes(dec.ToString().ToCharArray());
            dec2 = objCrypt.Encrypt(ref Buffer_Hex, true);
            output = Bin2Hex((byte[])dec2);

            return output;
        }

        /// <summary>
        /// Produces two uppercase hex digits per byte. Uri.HexEscape gives "%XX" and the '%' is
        /// removed, so byte 10 becomes "0A".
        /// </summary>
        private static string Bin2Hex(byte[] input)
        {
            StringBuilder saida = new StringBuilder();
            Int32 i;
            for (i = 0; i < input.Length; i++)
            {
                saida.Append(Uri.HexEscape((char)input[i]).Replace("%", "").ToString());
            }
            return saida.ToString();
        }
    }
}
