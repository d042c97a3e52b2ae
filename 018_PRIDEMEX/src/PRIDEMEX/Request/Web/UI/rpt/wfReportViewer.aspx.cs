/*
 * Builds one of three DevExpress reports for the signed-in user: an income statement, a payslip
 * with one row per pay item, or a timesheet for a date range. Page_Load creates a fresh report on
 * every request, picks the kind from the previous page's type name on the first request, keeps
 * that choice in ViewState, and calls the matching builder. Each builder loads a .repx layout,
 * reads an XML export from App_Data, keeps only the rows whose chave equals the user code from
 * Session["User"], and copies them into a string-column DataTable. That table is saved in
 * ViewState, so postbacks rebind it without rereading the XML. Errors inside the builders go to
 * the shared static ErrorTrap, and the page still hands the report to the viewer.
 */
using System;
using System.Web.UI;
using DevExpress.XtraReports.UI;
using System.Configuration; 
using System.Web; 
using System.Linq;
using System.Web.Security;
using System.Data;
using asp;
using System.Runtime.CompilerServices;
using PRIDEMEX.General.Error;
using System.Globalization;

namespace Pridemex.Request.Web.UI.rpt
{
    /// <summary>
    /// Page whose instance fields live for a single request; only ViewState, Session and the static
    /// ErrorTrap carry data between requests.
    /// </summary>
    public class wfReportViewer : System.Web.UI.Page
    {
        // Classe para Tratar Erro
        static ErrorTrap ET = new ErrorTrap(System.Configuration.ConfigurationManager.AppSettings["PathErrorLog"].ToString());
        /// <summary>
        /// Typed dynamic, so LoadLayout, Name, DataSource, FindControl and CreateDocument bind at
        /// run time. Page_Load assigns a new XtraReport before any builder runs.
        /// </summary>
        private dynamic rpt;

        protected DevExpress.XtraReports.Web.ReportToolbar rtMain;
        /// <summary>
        /// Viewer that receives the finished report at the end of Page_Load; the layout's labels
        /// read their values from the DataTable bound as DataSource.
        /// </summary>
        protected DevExpress.XtraReports.Web.ReportViewer rvMain;
        protected DevExpress.XtraReports.Web.ReportToolbar rtFooter;

        /// <summary>
        /// Income statement builder. It fills exactly one row from the RENDIMENTO, CLIENTE,
        /// DADOSPESSOAIS and optional INFORMACOES* tables, or reuses the ViewState copy on a
        /// postback. Any exception leaves the report without a DataSource and is logged.
        /// </summary>
        void InformeRendimento()
        {
            try
            {
                // The layout must be loaded on every request, postbacks included, because rpt is a
                // new XtraReport each time.
                this.rpt.LoadLayout(MapPath("~/rpt/repx/InformeRendimento.repx"));
                DataSet rendimentoInforme = null;
                // User code used in every chave='...' filter below. Without a Session["User"] this
                // throws, and the outer catch logs it.
                var chave = Convert.ToInt32(((asp.Event.eveCADUSUARIOS)this.Session["User"]).pID_CODIGO);
                DataTable foo = MakeNamesTableInforme();             
                if (!this.IsPostBack)
                {
                    // PreviousPage is available only on a cross-page post, which is why it is read
                    // inside the first-request branch alone.
                    dynamic referer = this.PreviousPage;
                    rendimentoInforme = new DataSet();
                    // The file name is "RENDIMENTO" plus the referencia text, so referencia "ABC"
                    // reads App_Data\RENDIMENTOABC.xml. A name that would resolve outside App_Data
                    // makes MapAppDataXml throw.
                    rendimentoInforme.ReadXml(MapAppDataXml("RENDIMENTO" + (string)referer.getReferencia()));
                    this.rpt.Name = referer.getReferencia();
                   
                    try
                    {
                        DataRow row = foo.NewRow();

                        var chaveRendimento = rendimentoInforme.Tables["RENDIMENTO"].Rows[0];
                        // The column defaults to "", so += just stores the stripped text. A value
                        // of "2024" wrapped in double quotes becomes "2024", and the next line
                        // then sets the exercise to 2023. A year that is not an integer throws
                        // there.
                        row["xrlAnoReferencia"] += chaveRendimento["ANOREF"].ToString().Replace("\"", "");
                        row["xrlExercicio"] = Convert.ToInt32(row["xrlAnoReferencia"]) - 1;
                        // Kept as a string so it can be prefixed with "01" when the validation key
                        // is built.
                        string anoref = chaveRendimento["ANOREF"].ToString().Replace("\"", "");

                        // Only the first CLIENTE row is used. An empty table throws an index
                        // error, which the outer catch logs.
                        chaveRendimento = rendimentoInforme.Tables["CLIENTE"].Rows[0];
                        row["xrlFontePagadoraNome"] = chaveRendimento["NOME"].ToString();
                        row["xrlFontePagadoraCNPJ"] = FormatCnpj(chaveRendimento["CNPJ"].ToString());                
                        
                        // The first DADOSPESSOAIS row for this user. With no match, [0] throws,
                        // the finally block still disposes the DataSet, and the outer catch logs
                        // the error.
                        chaveRendimento = rendimentoInforme.Tables["DADOSPESSOAIS"].Select(string.Format("chave='{0}'", chave))[0];                                 
                        row["xrlBeneficiarioCPF"] = FormatCpf(chaveRendimento["CPF"].ToString());
                        row["xrlBeneficiarioNome"] = chaveRendimento["NOME"].ToString();                               
                        row["xrlBeneficiarioRendimentoTipo"] = chaveRendimento["TIPORENDIMENTO"].ToString();     
                        
                        // The dots and dash are removed so Convert.ToInt64 can parse the CPF when
                        // the validation key is built.
                        string cpf = chaveRendimento["CPF"].ToString().Replace(".", "").Replace("-","");

                        // All money fields come from this same DADOSPESSOAIS row, already
                        // reformatted as pt-BR text with two decimals.
                        InformeRendimento informe = PreencherInformeRendimento(chaveRendimento);
                        row["xrlTotalRendimentos"] = informe.TotalRendimentos;
                        row["xrlContribuicaoPrevidenciariaOficial"] = informe.ContribuicaoPrevidenciariaOficial;
                        row["xrlFAPI"] = informe.FAPI;
                        row["xrlPensao"] = informe.Pensao;
                        row["xrlIRRetido"] = informe.IRRetido;
                        row["xrlSalFamilia"] = informe.SalFamilia;
                        row["xrl65Anos"] = informe.Aposentado65Anos;
                        row["xrlDiariasAjudaCusto"] = informe.DiariasAjudaCusto;
                        row["xrlMolestiaGrave"] = informe.MolestiaGrave;
                        try
                        {
                            // LUCROARBITRADO is optional. Reading a column the row lacks throws,
                            // and the catch then writes "0,00".
                            row["xrlLucroArbitrario"] = chaveRendimento["LUCROARBITRADO"].ToString();
                        }
                        catch (Exception)
                        {
                            row["xrlLucroArbitrario"] = "0,00";
                        }
                        row["xrlDistribuicaoLucro"] = informe.RendLucroDistr;
                        row["xrlIndenizacaoRescisao"] = informe.Indenizacoes;
                        row["xrlOutrosIsentosValor"] = informe.OutrosIsentos;
                        // This compares the raw text, so the description is added whenever the
                        // value is anything other than exactly "0,00".
                        if (chaveRendimento["OUTROSISENTOS"].ToString() != "0,00")
                            row["xrlOutrosIsentosDescricao"] += "Férias/Licença Prêmio Indenizada";
                        row["xrlDecimoTerceiro"] = informe.DecimoTerceiro;
                        row["xrlIRRFDecimoTerceiro"] = informe.DecimoTerceiroIrrf;
                        // In this code the taxed-other-income field is a fixed "0,00".
                        row["xrlOutrosRendimentosTributados"] = "0,00";
                        row["xrlResponsavel"] = chaveRendimento["RESPONSAVELINFO"].ToString();                        
                        row["xrlDataInforme"] = DateTime.Today.ToString("dd/MM/yyyy");
                        try
                        {
                            // The message column is optional; when it is missing the field keeps
                            // its "" default.
                            row["xrlMensagem"] = chaveRendimento["INFORMACOES_MENSAGEM"].ToString();
                        }
                        catch { }
                        // Informações
                        int i = 0;
                        // DataSet.Tables returns null for a table the XML did not contain, so each
                        // optional section is skipped when its table is absent.
                        if (rendimentoInforme.Tables["INFORMACOES"] != null)
                        {
                            // The Select is repeated in the loop test and the body, and both
                            // return the same rows in the same order. With INFOCOMPLETA each line
                            // gets a trailing newline. Otherwise the lines are joined as
                            // "DESCRICAO - VALOR": rows (A,1) and (B,2) give "A - 1", a newline,
                            // "B - 2".
                            for (i = 0; i < rendimentoInforme.Tables["INFORMACOES"].Select(string.Format("chave='{0}'", chave)).Count();i++)
                            {
                                chaveRendimento = rendimentoInforme.Tables["INFORMACOES"].Select(string.Format("chave='{0}'", chave))[i];
                                if (rendimentoInforme.Tables["INFORMACOES"].Columns.Contains("INFOCOMPLETA"))
                                    row["xrlInformacaoComplementar"] += chaveRendimento["INFOCOMPLETA"].ToString() + Environment.NewLine;
                                else if (i==0)
                                    row["xrlInformacaoComplementar"] = string.Format("{0} - {1}", chaveRendimento["DESCRICAO"].ToString(), chaveRendimento["VALOR"].ToString());
                                else
                                    row["xrlInformacaoComplementar"] += string.Format("{0}{1} - {2}", Environment.NewLine,chaveRendimento["DESCRICAO"].ToString(), chaveRendimento["VALOR"].ToString());
                            }
                        }
                        // Informações Pensionistas
                        if (rendimentoInforme.Tables["INFORMACOES_PENSIONISTAS"] != null)
                        {
                            // Pensioner lines are added to the same complementary-information
                            // text. The first line, when no INFORMACOES line came before it, uses
                            // NOME - CPF whatever the Pridemex setting says.
                            for (int j = 0; j < rendimentoInforme.Tables["INFORMACOES_PENSIONISTAS"].Select(string.Format("chave='{0}'", chave)).Count(); j++)
                            {
                                chaveRendimento = rendimentoInforme.Tables["INFORMACOES_PENSIONISTAS"].Select(string.Format("chave='{0}'", chave))[j];
                                // This tests j and i, the counter left over from the INFORMACOES
                                // loop. That counter equals the number of INFORMACOES rows
                                // matched, so it is 0 only when that table is absent or has no row
                                // for this user. In that case the first pensioner line starts
                                // without a leading newline.
                                if (i==0 && j==0)
                                    row["xrlInformacaoComplementar"] += string.Format("{0} - {1}{2}", chaveRendimento["NOME"].ToString(), chaveRendimento["CPF"].ToString(), Environment.NewLine);
                                else if (ConfigurationManager.AppSettings["Pridemex"] == "1907")
                                    row["xrlInformacaoComplementar"] += string.Format("{0}{1} - {2} - {3}",Environment.NewLine,chaveRendimento["NOME"].ToString(), chaveRendimento["OPERADORA_NOME"].ToString(), chaveRendimento["OPERADORA_VALOR"].ToString());
                                else 
                                    row["xrlInformacaoComplementar"] += string.Format("{0}{1} - {2}", Environment.NewLine, chaveRendimento["NOME"].ToString(), chaveRendimento["CPF"].ToString());

                            }
                        }
                        // Informações RRA
                        if (rendimentoInforme.Tables["INFORMACOES_RRA"] != null)
                        {
                            // RRA lines go into their own field, joined with the same first-line
                            // and newline pattern as INFORMACOES.
                            for (int k = 0; k < rendimentoInforme.Tables["INFORMACOES_RRA"].Select(string.Format("chave='{0}'", chave)).Count(); k++)
                            {
                                chaveRendimento = rendimentoInforme.Tables["INFORMACOES_RRA"].Select(string.Format("chave='{0}'", chave))[k];
                                if (k == 0)
                                    row["xrlRRA"] = string.Format("{0} - {1}", chaveRendimento["DESCRICAO"].ToString(), chaveRendimento["VALOR"].ToString());
                                else
                                    row["xrlRRA"] += string.Format("{0}{1} - {2}", Environment.NewLine, chaveRendimento["DESCRICAO"].ToString(), chaveRendimento["VALOR"].ToString());
                            }
                        }     
                     
                        // A single timestamp feeds the printed date, the printed time and the key,
                        // so all three match.
                        DateTime dtEmissao = DateTime.Now;
                        row["dtEmissao"] = dtEmissao.ToString("dd/MM/yyyy");
                        // HH gives a 24-hour clock while tt still adds the current culture's AM/PM
                        // designator.
                        row["horaEmissao"] = dtEmissao.ToString("HH:mm:ss tt");
                        // Convert.ToDecimal parses TotalRendimentos with the thread's culture. The
                        // pt-BR text "1.234,56" returns to 1234.56 only where that culture uses
                        // the same separators. The month reference is "01" plus the year, for
                        // example "012024".
                        row["chaveValidacao"] = getNumeroControle(Convert.ToInt64(cpf), Convert.ToDecimal(informe.TotalRendimentos), "01" + anoref, dtEmissao);
                        // This is the only row added, so the income statement table holds one row.
                        foo.Rows.Add(row);
                    }
                    finally
                    {
                        // By now every needed value has been copied into foo as a string, so the
                        // DataSet can be released.
                        if (rendimentoInforme != null)
                        {
                            ((IDisposable)rendimentoInforme).Dispose();
                        }
                    }

                    // The DataTable is serialized into ViewState so that postbacks can rebind it
                    // without the XML or PreviousPage.
                    this.ViewState["DATASOURCEINFORME"] = foo;
                }
                else
                {
                    // If ViewState has no table, the cast yields null and the report is bound to
                    // no data.
                    foo = (DataTable)this.ViewState["DATASOURCEINFORME"];
                }

                this.rpt.DataSource = foo;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so Page_Load still assigns the report to
                // the viewer.
                ET.ErrTrap(ex, "InformeRendimento()");
            }
        }

        /// <summary>
        /// Payslip builder. It adds one row per PROVENTOS entry of the user and repeats the
        /// employer, personal and total fields on every row. It then sizes the bottom margin by row
        /// count and renders the document.
        /// </summary>
        void Holerith()
        {
            try
            {
                // Loaded on every request for the same reason as in the income statement builder.
                this.rpt.LoadLayout(MapPath("~/rpt/repx/Hollerith.repx"));
                DataSet Hollerith = null;
                DataTable foo = MakeNamesTable();
                if (!this.IsPostBack)
                {
                    Hollerith = new DataSet();
                    dynamic referer = this.PreviousPage;
                    // referencia names the XML file and also encodes the period at fixed character
                    // positions.
                    string referencia = referer.getReferencia();

                    var dtRef = new DateTime();
                    // If referencia contains "AD" or "FE", the month is at index 11 and the year
                    // at index 13; otherwise they are at 9 and 11. Text whose chars 9-10 are "03"
                    // and 11-14 are "2024" gives 1 March 2024. Months 13 and 14 leave dtRef at its
                    // default value, and "00" makes the DateTime constructor throw.
                    if ((referencia.IndexOf("AD") > -1) || (referencia.IndexOf("FE") > -1))
                    {
                        if (int.Parse(referencia.Substring(11, 2)) <= 12)
                            dtRef = new DateTime(int.Parse(referencia.Substring(13, 4)),int.Parse(referencia.Substring(11, 2)),1);
                    }
                    else
                    {
                        if (int.Parse(referencia.Substring(9, 2)) <= 12)
                            dtRef = new DateTime(int.Parse(referencia.Substring(11, 4)), int.Parse(referencia.Substring(9, 2)), 1);
                    }
                    
                    // Unlike the income statement, the file name is referencia itself with ".xml"
                    // added, checked by MapAppDataXml.
                    Hollerith.ReadXml(MapAppDataXml(referencia));
                    this.rpt.Name = referencia;

                    int chave = Convert.ToInt32(((asp.Event.eveCADUSUARIOS)this.Session["User"]).pID_CODIGO);                       
                    try
                    {                      
                        // Each PROVENTOS row that matches becomes one report row.
                        var proventos = Hollerith.Tables["PROVENTOS"].Select(string.Format("chave='{0}'", chave));

                        // pt-BR supplies the month names and the separators used when the totals
                        // are parsed and formatted.
                        CultureInfo brazil = CultureInfo.CreateSpecificCulture("pt-BR");
                        foreach (var item in proventos)
                        {
                            DataRow row = foo.NewRow();

                            // "FE" is checked before "AD". Months 13 and 14 get fixed labels, and
                            // a month above 14 leaves the name blank.
                            if ((referencia.IndexOf("AD") > -1) || (referencia.IndexOf("FE") > -1))
                            {
                                if (referencia.IndexOf("FE") > -1)
                                {
                                    row["mmReferenciaNome"] = "FERIAS " + dtRef.ToString("MMMM", brazil).ToUpper();
                                }
                                else if (int.Parse(referencia.Substring(11, 2)) <= 12)
                                {
                                    row["mmReferenciaNome"] = "ADIANTAMENTO " + dtRef.ToString("MMMM", brazil).ToUpper();
                                }
                                else if (int.Parse(referencia.Substring(11, 2)) == 13)
                                {
                                    row["mmReferenciaNome"] = "ADIANTAMENTO 13° SALÁRIO";
                                }
                                else if (int.Parse(referencia.Substring(11, 2)) == 14)
                                {
                                    row["mmReferenciaNome"] = "ADIANTAMENTO 14° SALÁRIO";
                                } 
                               // The month keeps its two raw characters; the year is stored as an
                               // integer's text.
                               row["mmReferencia"] = referencia.Substring(11, 2).ToUpper();
                               row["aaReferencia"] = int.Parse(referencia.Substring(13, 4));
                            }
                            else
                            { 
                                if (int.Parse(referencia.Substring(9, 2)) <= 12)
                                {
                                    row["mmReferenciaNome"] = dtRef.ToString("MMMM", brazil).ToUpper();                                   
                                }
                                else if (int.Parse(referencia.Substring(9, 2)) == 13)
                                {
                                    row["mmReferenciaNome"] = "13° SALÁRIO";
                                    // Only the regular month-13 case sets msgDecimoTerceiro; every
                                    // other case leaves it "".
                                    row["msgDecimoTerceiro"] = "13° SALÁRIO";
                                }
                                else if (int.Parse(referencia.Substring(9, 2)) == 14)
                                {
                                    row["mmReferenciaNome"] = "14° SALÁRIO";
                                }
                                row["mmReferencia"] = referencia.Substring(9, 2).ToUpper();
                                row["aaReferencia"] = int.Parse(referencia.Substring(11, 4));
                            }
                            // Cliente
                            var Cliente = Hollerith.Tables["CLIENTE"].Rows[0];
                            // Only the first CLIENTE row is read, once for each pay item.
                            row["nmCliente"] = Cliente["NOME"].ToString();
                            row["dsEnderecoCliente"] = Cliente["ENDERECO"].ToString();
                            row["nmCidade"] = Cliente["CIDADE"].ToString();
                            row["sgUF"] = Cliente["ESTADO"].ToString();
                            row["nrCNPJ"] = Cliente["CNPJ"].ToString();

                            // Dados Pessoais
                            var Dados = Hollerith.Tables["DADOSPESSOAIS"].Select(string.Format("chave='{0}'", chave))[0];
                            // Unlike the income statement, a missing DADOSPESSOAIS row here throws
                            // inside the loop, so nothing is saved to ViewState.
                            row["cdFuncionario"] = Dados["CODIGO"].ToString();
                            row["nmFuncionario"] = Dados["NOME"].ToString();
                            row["dtNascimento"] = Dados["DATANASC"].ToString();
                            row["dtAdmissao"] = Dados["ADMISSAO"].ToString();
                            // The custom format puts literal dots and a dash between digit groups
                            // and pads with zeros: 1234567890 becomes "012.345.678-90".
                            row["nrCPF"] = decimal.Parse(Dados["CPF"].ToString()).ToString(@"000\.000\.000\-00");
                            row["nrCBO"] = Dados["CBO"].ToString();
                            row["nmCARGO"] = Dados["CARGO"].ToString();
                            // The location, department, sector and section fields are set blank
                            // here.
                            row["nmLocal"] = "";
                            row["nmDepto"] = "";
                            row["nmSetor"] = "";
                            row["nmSecao"] = "";  
                            

                            // The levels are copied in order. If a column is missing, the levels
                            // before it are already set and the rest keep "".
                            try
                            {
                                row["EstruturaNivel1"] = Dados["ESTRUTURANIVEL1"];
                                row["EstruturaNivel2"] = Dados["ESTRUTURANIVEL2"];
                                row["EstruturaNivel3"] = Dados["ESTRUTURANIVEL3"];
                                row["EstruturaNivel4"] = Dados["ESTRUTURANIVEL4"];
                                row["EstruturaNivel5"] = Dados["ESTRUTURANIVEL5"];
                                row["EstruturaNivel6"] = Dados["ESTRUTURANIVEL6"];
                                row["EstruturaNivel7"] = Dados["ESTRUTURANIVEL7"];
                            }
                            catch
                            {
                            }
                            try
                            {
                                // Optional columns: a missing one throws inside its own try, and
                                // the field keeps its "" default.
                                row["nmCargoEfetivo"] = Dados["CARGO_EFETIVO"].ToString();
                            }
                            catch { }

                            try  
                            {
                                row["dsRecadastroPendente"] = Dados["MENSAGEMRECADASTRO"].ToString();
                            }
                            catch { }     
                            try
                            {
                                row["dsMensagemLinha1"] = Dados["MENSAGEM_LINHA_1"].ToString();
                            }
                            catch { }
                            try
                            {
                                row["dsMensagemLinha2"] = Dados["MENSAGEM_LINHA_2"].ToString();
                            }
                            catch { }                  

                            // PESSOAS QUE NÃO TIVEREM O CAMPO VANTAGEM PESSIAL POIS CODNOMES SÃO DIFERENTES
                            try
                            {
                                // First attempt: sum all six components. Example: PLANOCARREIRA
                                // 100, VANTAGEMPESSOAL 50, VENCIMENTO 1000, ADICIONAIS 20,
                                // SEXTAPARTE 0 and GRATIFICACOES 30 give 1200, formatted "N2" in
                                // the current culture. If any read or parse fails, the fallbacks
                                // below run.
                                row["vlVantagemPessoal"] = Dados["VANTAGEMPESSOAL"].ToString();
                                row["vlSomaComposicao"] = Convert.ToDecimal(decimal.Parse(Dados["PLANOCARREIRA"].ToString()) + decimal.Parse(Dados["VANTAGEMPESSOAL"].ToString()) + decimal.Parse(Dados["VENCIMENTO"].ToString()) + decimal.Parse(Dados["ADICIONAIS"].ToString()) + decimal.Parse(Dados["SEXTAPARTE"].ToString()) + decimal.Parse(Dados["GRATIFICACOES"].ToString())).ToString("N2");
                            }
                            catch
                            {
                                try
                                {
                                    row["vlVantagemPessoal"] = Dados["VANTAGEMPESSOAL"].ToString();
                                    // Second attempt leaves out PLANOCARREIRA. It fails in turn
                                    // when VANTAGEMPESSOAL is missing or cannot be parsed.
                                    row["vlSomaComposicao"] = Convert.ToDecimal(decimal.Parse(Dados["VANTAGEMPESSOAL"].ToString()) + decimal.Parse(Dados["VENCIMENTO"].ToString()) + decimal.Parse(Dados["ADICIONAIS"].ToString()) + decimal.Parse(Dados["SEXTAPARTE"].ToString()) + decimal.Parse(Dados["GRATIFICACOES"].ToString())).ToString("N2");
                                }
                                catch 
                                {
                                    // Last attempt leaves out VANTAGEMPESSOAL. It has no catch of
                                    // its own, so a failure here ends the whole payslip build
                                    // through the outer catch.
                                    row["vlSomaComposicao"] = Convert.ToDecimal(decimal.Parse(Dados["PLANOCARREIRA"].ToString()) + decimal.Parse(Dados["VENCIMENTO"].ToString()) + decimal.Parse(Dados["ADICIONAIS"].ToString()) + decimal.Parse(Dados["SEXTAPARTE"].ToString()) + decimal.Parse(Dados["GRATIFICACOES"].ToString())).ToString("N2");
                                    
                                    row["vlVantagemPessoal"] = decimal.Parse(Dados["PLANOCARREIRA"].ToString());
                                    try
                                    {
                                        // Here vlVantagemPessoal shows PLANOCARREIRA when that is
                                        // above zero; otherwise it shows "0,00".
                                        if (decimal.Parse(Dados["PLANOCARREIRA"].ToString()) > 0)
                                        {
                                            row["vlVantagemPessoal"] = decimal.Parse(Dados["PLANOCARREIRA"].ToString());
                                        }
                                        else
                                        {
                                            row["vlVantagemPessoal"] = "0,00";
                                        }
                                    }
                                    catch { }
                                }
                            }

                            
                            
                            
                            
                            row["cdMatricula"] = Dados["MATRICULA"].ToString();
                            row["vlVencimento"] = Dados["VENCIMENTO"].ToString();
                            row["vlPlanoCarreira"] = Dados["PLANOCARREIRA"].ToString();
                            row["vlAdicionais"] = Dados["ADICIONAIS"].ToString();
                            row["vlSextaParte"] = Dados["SEXTAPARTE"].ToString();                            
                            row["vlGratificacoes"] = Dados["GRATIFICACOES"].ToString();
                            row["cdConta"] = Dados["CONTA"].ToString();
                            row["vlTotalProvento"] = Dados["TOTALVENC"].ToString();
                            row["vlTotalDesconto"] = Dados["TOTALDESC"].ToString();
                            // Net pay is TOTALVENC minus TOTALDESC, both read in pt-BR: "3.500,00"
                            // minus "700,50" gives "2.799,50".
                            var vlTotalLiquido = Convert.ToDecimal(decimal.Parse(Dados["TOTALVENC"].ToString(), brazil) - decimal.Parse(Dados["TOTALDESC"].ToString(), brazil)).ToString("#,##0.00", brazil);  
                            row["vlTotalLiquido"] = vlTotalLiquido;
                            // The timestamp is taken again for every row, so rows built across a
                            // clock tick can show different times and keys.
                            var dtEmissao = DateTime.Now;
                            row["dtEmissao"] = dtEmissao.ToString("dd/MM/yyyy");
                            row["horaEmissao"] = dtEmissao.ToString("HH:mm:ss tt"); 
                            // The period text is dtRef as "MM/yyyy" with the slash removed, for
                            // example "032024". For months 13 and 14, dtRef keeps its default
                            // value and gives "010001". Convert.ToDecimal reads the pt-BR net
                            // amount with the thread's culture.
                            row["chaveValidacao"] = getNumeroControle(Convert.ToInt64(Dados["MATRICULA"].ToString()), Convert.ToDecimal(vlTotalLiquido), dtRef.ToString("MM/yyyy").Replace("/", ""), dtEmissao);
                            row["vlSalarioEsposa"] = Dados["SALARIOESPOSA"].ToString();
                            // Selects the user's PROVENTOS rows whose first column text is exactly
                            // "6".
                            var ferias = from dtRow in Hollerith.Tables["PROVENTOS"].Select(string.Format("chave='{0}'", chave)).AsEnumerable()
                                         where dtRow.Field<string>(0) == "6"    
                                         select dtRow;
                            if (ferias.Count() > 0)
                            {
                                // Only the first matching row's VENCIMENTOS is added to
                                // VENCIMENTO. Both values are converted with the thread's culture.
                                row["vlVencimentoComFerias"] = Convert.ToDecimal(Dados["VENCIMENTO"]) + Convert.ToDecimal(ferias.ToList()[0]["VENCIMENTOS"]);
                            }
                            else
                            {
                                row["vlVencimentoComFerias"] = Convert.ToDecimal(Dados["VENCIMENTO"]);
                            }
                            
                            try
                            {
                                row["vlAuxilioAlimentacao"] = Dados["AUXILIOALIMENTACAO"].ToString();
                            }
                            catch
                            {
                                // When the column is missing the field gets "0" rather than "".
                                row["vlAuxilioAlimentacao"] = "0";
                            }
                            row["vlSalarioFamilia"] = Dados["SALARIOFAMILIA"].ToString();
                            row["vlSalarioBase"] = Dados["TOTALVENC"].ToString();
                            row["vlBaseINSS"] = Dados["SALCONINSS"].ToString();
                            row["vlBaseFGTS"] = Dados["BASEFGTS"].ToString();
                            row["vlFTGS"] = Dados["FGTS"].ToString();
                            row["vlBaseIRRF"] = Dados["BASEIRRF"].ToString();
                            row["vlFaixaIRRF"] = Dados["FAIXAIRRF"].ToString();
                            try 
                            {
                                row["vlMargemConsignado"] = Dados["MARGEMCONSIGNADO"].ToString();
                            }
                            catch
                            {
                                row["vlMargemConsignado"] = "0";
                            }
                            try
                            {
                                row["cdNivelSalarial"] = Dados["NIVEL_SALARIAL"].ToString();
                            }
                            catch { } 

                            try  
                            {
                                row["cdNivelSalarialEfetivo"] = Dados["NIVEL_SALARIAL_EFETIVO"].ToString();
                            }
                            catch { }
                            try
                            {
                                // Rows whose first column is "300". When "13" appears anywhere in
                                // referencia, the first such row's VENCIMENTOS is used; if there
                                // is no such row, [0] throws and the field stays "".
                                var decimoTerceiro = from dtRow in Hollerith.Tables["PROVENTOS"].Select(string.Format("chave='{0}'", chave)).AsEnumerable()
                                                     where dtRow.Field<string>(0) == "300"
                                                     select dtRow;
                                if (referencia.IndexOf("13") > -1)
                                {
                                    row["vencimentoDecimoTerceiro"] = decimoTerceiro.ToList()[0]["VENCIMENTOS"];
                                }
                                else
                                {
                                    row["vencimentoDecimoTerceiro"] = Dados["VENCIMENTO"].ToString();
                                }
                            }
                            catch (Exception) { } 

                            // Proventos
                            row["cdProvento"] = item["COD"].ToString();
                            // These are the per-item fields, the only ones that differ from row to
                            // row.
                            row["nmProvento"] = item["DESCRICAO"].ToString();
                            row["nrReferencia"] = item["REFERENCIA"].ToString();
                            // Amounts of exactly "0,00" are left blank, so each line shows only
                            // its earning or only its deduction.
                            if (item["VENCIMENTOS"].ToString() != "0,00")
                            {
                                row["vlProvento"] = item["VENCIMENTOS"].ToString();
                            }
                            if (item["DESCONTOS"].ToString() != "0,00")
                            {
                                row["vlDesonto"] = item["DESCONTOS"].ToString();
                            }
                            
                            foo.Rows.Add(row);
                        }
                        // Saved inside the try, so it is stored only after every pay item was
                        // added without an exception.
                        this.ViewState["DATASOURCEHOLERITH"] = foo;
                    }
                    finally
                    {
                        if (Hollerith != null)
                        {
                            ((IDisposable)Hollerith).Dispose();
                        }
                    }
                }
                else
                {
                    foo = (DataTable)this.ViewState["DATASOURCEHOLERITH"];
                }                        

                this.rpt.DataSource = foo;
                // Both bands are searched recursively in the loaded layout. If BottomMargin is
                // missing, the first use of bottom throws and the outer catch skips
                // CreateDocument.
                var bottom = (BottomMarginBand)this.rpt.FindControl("BottomMargin", true);
                var pageFooter = (PageFooterBand)this.rpt.FindControl("PageFooter", true);
                // The row-count sizing below applies only when label61 exists and its text is
                // exactly "[chaveValidacao]"; any other layout gets a 250 bottom margin.
                var chaveValidacao = bottom.FindControl("label61", true);
                // Mensagem Final da Folha
                if(chaveValidacao != null)
                {
                    if (chaveValidacao.Text == "[chaveValidacao]")
                    {
                        // Under 7 rows the margin is 1000, from 7 to 14 rows it is 750, and from
                        // 15 rows up it is 580 with a 100 page footer. For example, 10 pay items
                        // give 750.
                        if (foo.Rows.Count < 7)
                        {
                            bottom.HeightF = 1000;
                        }
                        else if (foo.Rows.Count >= 7 && foo.Rows.Count < 15)
                        {
                            bottom.HeightF = 750;
                        }
                        else if (foo.Rows.Count >= 15)
                        {
                            bottom.HeightF = 580;
                            pageFooter.HeightF = 100;
                        }
                    }
                    else
                    {
                        bottom.HeightF = 250;
                    }
                }
                else
                {
                    bottom.HeightF = 250;
                }

                 

                // Executar o relatório
                this.rpt.CreateDocument();
            }
            catch (Exception ex)
            {
                // The error is logged and the viewer still gets the report, now without a rendered
                // document.
                ET.ErrTrap(ex, "Holerith()");
            }
        }

        /// <summary>
        /// Builds the signed-in user's timesheet from the time-clock export 014888.xml in App_Data,
        /// with his registers inside the period typed on RelatorioDePonto.
        /// </summary>
        void RelatorioDePonto()
        {
            // Timesheet builder. It follows the payslip pattern but reads a single fixed export
            // and filters its registers by a date range held in Session.
            try
            {
                this.rpt.LoadLayout(MapPath("~/rpt/repx/RelatorioPonto.repx"));
                DataSet RelatorioPonto = null;
                DataTable foo = MakeNamesTableRelatorioPonto();
                if (!this.IsPostBack)
                {
                    RelatorioPonto = new DataSet();
                    var referer = this.PreviousPage;
                    // The export name is a constant, so every user reads the same file and only
                    // the chave filter separates their rows.
                    string referencia = "014888";

                    // The path is mapped directly, without the App_Data check that MapAppDataXml
                    // performs.
                    RelatorioPonto.ReadXml(MapPath(string.Format("~/App_Data/{0}.xml", referencia)));
                    this.rpt.Name = referencia;

                    int chave = Convert.ToInt32(((asp.Event.eveCADUSUARIOS)this.Session["User"]).pID_CODIGO);
                    try
                    {
                        var registros = RelatorioPonto.Tables["REGISTROS"];
                        CultureInfo brazil = CultureInfo.CreateSpecificCulture("pt-BR");
                        // Both bounds are parsed in pt-BR (day first). If either Session value is
                        // missing, ToString throws and the outer catch logs it.
                        DateTime periodoDe = DateTime.Parse(Session["PeriodoDe"].ToString(), brazil);
                        DateTime periodoAte = DateTime.Parse(Session["PeriodoAte"].ToString(), brazil);
                        // Each of the user's registers inside the period becomes one row, with his
                        // DADOSPESSOAIS fields and totals copied onto every row.
                        foreach (DataRow item in registros.Select(string.Format("chave='{0}'", chave))
                            .Where(x => DateTime.Parse(x["dtRegistro"].ToString(), brazil) >= periodoDe && DateTime.Parse(x["dtRegistro"].ToString(), brazil) <= periodoAte))
                        {
                            // Both bounds are inclusive. A register stamped at midnight on the
                            // PeriodoAte day is kept, but one with a later time that day is not.
                            DataRow row = foo.NewRow();                            
                            // Dados Pessoais
                            var Dados = RelatorioPonto.Tables["DADOSPESSOAIS"].Select(string.Format("chave='{0}'", chave))[0];
                            row["cdMatricula"] = Dados["MATRICULA"].ToString();
                            row["nmFuncionario"] = Dados["NOME"].ToString();
                            row["dtNascimento"] = Dados["DATANASC"].ToString();
                            row["nrCPF"] = decimal.Parse(Dados["CPF"].ToString()).ToString(@"000\.000\.000\-00");
                            row["nmCARGO"] = Dados["CARGO"].ToString();
                            row["dsTurno"] = Dados["TURNO"].ToString();
                            // The printed period comes from the DADOSPESSOAIS columns, not from
                            // the Session bounds used to filter the rows.
                            row["dtPeriodoDe"] = Dados["dtPeriodoDe"].ToString();
                            row["dtPeriodoAte"] = Dados["dtPeriodoAte"].ToString();
                            row["vlTotalHN"] = Dados["vlTotalHN"].ToString();
                            row["vlTotalHE"] = Dados["vlTotalHE"].ToString();
                            row["vlTotalFaltas"] = Dados["vlTotalFaltas"].ToString();
                            row["vlTotalAdNoturno"] = Dados["vlTotalAdNoturno"].ToString();
                            row["vlTotalDSR"] = Dados["vlTotalDSR"].ToString();
                            row["vlTotalHENA"] = Dados["vlTotalHENA"].ToString();
                            row["vlTotalBHC"] = Dados["vlTotalBHC"].ToString();
                            row["vlTotalBHD"] = Dados["vlTotalBHD"].ToString();
                            row["vlTotalDiferencaBHD"] = Dados["vlTotalDiferencaBHD"].ToString();
                            row["vlTotalBHorasAnterior"] = Dados["vlTotalBHorasAnterior"].ToString();
                            row["vlTotalBHoras"] = Dados["vlTotalBHoras"].ToString();
                            row["dtRegistro"] = item["dtRegistro"].ToString();
                            row["hrEntrada"] = item["hrEntrada"].ToString();
                            row["hrInicioAlmoco"] = item["hrInicioAlmoco"].ToString();
                            row["hrFimAlmoco"] = item["hrFimAlmoco"].ToString();
                            row["hrSaida"] = item["hrSaida"].ToString();
                            row["hrNormais"] = item["hrNormais"].ToString();
                            row["hrExtras"] = item["hrExtras"].ToString();
                            row["qtdFaltas"] = item["qtdFaltas"].ToString();
                            foo.Rows.Add(row);
                        }
                        // As in the payslip, the table is saved only when the loop finishes
                        // without an exception.
                        this.ViewState["DATASOURCERELATORIOPONTO"] = foo;
                    }
                    finally
                    {
                        if (RelatorioPonto != null)
                        {
                            ((IDisposable)RelatorioPonto).Dispose();
                        }
                    }
                }
                else
                {
                    foo = (DataTable)this.ViewState["DATASOURCERELATORIOPONTO"];
                }

                this.rpt.DataSource = foo;
                // There is no label check here: the margin is sized by the number of registers
                // alone.
                var bottom = (BottomMarginBand)this.rpt.FindControl("BottomMargin", true);
                var pageFooter = (PageFooterBand)this.rpt.FindControl("PageFooter", true);
               
                // Mensagem Final da Folha
                
                    if (foo.Rows.Count < 7)
                    {
                        // Under 7 rows the margin is 1000, from 7 to 14 it is 750, and from 15 up
                        // it is 360 with a 100 page footer. For example, 20 registers give 360 and
                        // 100.
                        bottom.HeightF = 1000;
                    }
                    else if (foo.Rows.Count >= 7 && foo.Rows.Count < 15)
                    {
                        bottom.HeightF = 750;
                    }
                    else if (foo.Rows.Count >= 15)
                    {
                        bottom.HeightF = 360;
                        pageFooter.HeightF = 100;
                    }
     
 


                // Executar o relatório
                this.rpt.CreateDocument();
            }
            catch (Exception ex)
            {
                ET.ErrTrap(ex, "Holerith()");
            }
        }

        /// <summary>
        /// Runs on every request. It creates the report, requires an authenticated user, picks the
        /// report kind on the first request, runs the builder and hands the result to the viewer.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A new report is created before the builders run, since each builder loads its layout
            // into this instance.
            this.rpt = new XtraReport();

            // User Logado
            if (!User.Identity.IsAuthenticated)
            {
                // Passing true ends the response here, so an anonymous request never reaches the
                // builders.
                Response.Redirect("~/Default.aspx", true);
            }
            if (!IsPostBack)
            {
                // PreviousPage.ToString() gives the previous page's type name, matched here
                // case-insensitively. The first request must therefore arrive by cross-page post,
                // or PreviousPage is null. The three checks are independent, so the last name that
                // matches wins.
                if (PreviousPage.ToString().IndexOf("PrincipalRendimentos", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    ViewState["Report"] = "INFORME";
                }
                if (PreviousPage.ToString().IndexOf("PrincipalHollerith", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    ViewState["Report"] = "HOLERITH";
                }
                if (PreviousPage.ToString().IndexOf("RelatorioDePonto", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    ViewState["Report"] = "RELATORIOPONTO";
                }
            }

            // On a postback the kind comes back from ViewState. A missing or unknown value falls
            // through to the payslip.
            switch (Convert.ToString(ViewState["Report"]))
            {
                case "INFORME":
                    InformeRendimento();
                    break;
                case "HOLERITH":
                    Holerith();
                    break;
                case "RELATORIOPONTO":
                    RelatorioDePonto();
                    break;
                default:
                    Holerith();
                    break;
            }

            // Assigned even when a builder logged an error, so the viewer then shows whatever
            // state the report was left in.
            rvMain.Report = this.rpt;
        }

        protected void rvMain_CacheReportDocument(object sender, DevExpress.XtraReports.Web.CacheReportDocumentEventArgs e)
        {
        }   

        /// <summary>
        /// Resolves nome + ".xml" inside App_Data and rejects any result outside it. The trailing
        /// separator keeps a sibling folder whose name starts with "App_Data" from passing the
        /// prefix check. "..\\x" or a rooted name resolves elsewhere and throws ArgumentException.
        /// </summary>
        private string MapAppDataXml(string nome)
        {
            string baseDir = System.IO.Path.GetFullPath(MapPath("~/App_Data/"));
            if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                baseDir += System.IO.Path.DirectorySeparatorChar;
            // GetFullPath collapses ".." segments before the check. Path.Combine returns nome
            // itself when it is rooted, which the prefix test then rejects.
            string caminho = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseDir, nome + ".xml"));
            if (!caminho.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Referência inválida.");
            return caminho;
        }

        /// <summary>
        /// Builds the validation key printed on both the income statement and the payslip.
        /// matricula is the CPF digits for the former and MATRICULA for the latter.
        /// </summary>
        private string getNumeroControle(long matricula, decimal valorLiquido, string mesRef, DateTime dt)
        {
            // The same Pridemex setting also selects the pensioner line layout in
            // InformeRendimento, so changing it affects both.
            int pridemex = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["Pridemex"]);   

            // The control key is (matricula × Pridemex) + (the 14-digit ddMMyyyyHHmmss emission
            // stamp × Pridemex), written as a decimal, with the EncryptChave text appended. For
            // example, matricula 123 with Pridemex 7 contributes 861 before the stamp term is
            // added. Pridemex must be a numeric app setting, or Convert.ToInt32 throws.
            string ret = (Convert.ToString((matricula * pridemex) + (Convert.ToDecimal(dt.ToString("ddMMyyyyHHmmss")) * pridemex))) + clsFuncoes.EncryptChave(mesRef + valorLiquido.ToString().Replace(",",""));

            // The text passed to EncryptChave is mesRef followed by valorLiquido with commas
            // removed. Under pt-BR, 2799.50 and "032024" give "032024279950".
            return ret;
        }

        /// <summary>
        /// Column set for the income statement: an auto-increment Int32 id as primary key, plus one
        /// string column per name defaulting to "". The builder writes to these columns by name, so
        /// a name changed here must also change there and in the layout.
        /// </summary>
        private static DataTable MakeNamesTableInforme()
        {           
            // cria todas as colunas
            string[] names = new string[] { "xrlFontePagadoraNome", "xrlFontePagadoraCNPJ", "xrlBeneficiarioCPF", "xrlBeneficiarioNome", 
                    "xrlBeneficiarioRendimentoTipo", "xrlTotalRendimentos", "xrlContribuicaoPrevidenciariaOficial", "xrlFAPI", "xrlPensao", 
                    "xrlIRRetido", "xrl65Anos", "xrlDiariasAjudaCusto", "xrlMolestiaGrave", "xrlLucroArbitrario", "xrlDistribuicaoLucro", 
                    "xrlIndenizacaoRescisao", "xrlOutrosIsentosValor", "xrlOutrosIsentosDescricao", "xrlDecimoTerceiro", "xrlOutrosRendimentosTributados",
                    "xrlResponsavel", "xrlDataInforme", "xrlInformacaoComplementar", "xrlAnoReferencia","xrlSalFamilia","xrlRRA","xrlIRRFDecimoTerceiro","dtEmissao",
                        "horaEmissao", "chaveValidacao" ,"xrlMensagem", "xrlExercicio"};

            DataTable table = new DataTable("IR");

            DataColumn column;

            // cria uma coluna autoicremet, não conta pra esse loop
            DataColumn column1 = new DataColumn();
            // The id is the only non-string column and fills itself as rows are added, so the
            // builders never set it.
            column1.DataType = System.Type.GetType("System.Int32");
            column1.ColumnName = "id";
            column1.AutoIncrement = true;
            table.Columns.Add(column1);

            for (int i = 0; i < names.Count(); i++)
            {
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = names[i];
                // The "" default is what the += writes in InformeRendimento append to, and what
                // fields left unset show.
                column.DefaultValue = "";
                table.Columns.Add(column);
            }

            // Make the ID column the primary key column.
            DataColumn[] PrimaryKeyColumns = new DataColumn[1];
            PrimaryKeyColumns[0] = column1;
            table.PrimaryKey = PrimaryKeyColumns;
            return table;
        }

        /// <summary>
        /// Same construction as the income statement table, for the payslip columns. On failure it
        /// logs and returns null, after which Holerith's NewRow throws into its own catch.
        /// </summary>
        private static DataTable MakeNamesTable()
        {
            // cria todas as colunas
            try
            {
                string[] names = new string[] { "nmCliente", "dsEnderecoCliente", "nmCidade", "sgUF", "nrCNPJ", "cdFuncionario", 
                    "nmFuncionario", "dtNascimento", "dtAdmissao", "nrCPF", "nrCBO","nmCARGO", 
                    "nmLocal", "nmDepto", "nmSetor", "nmSecao", 
                    "cdMatricula", "vlVencimento","vlPlanoCarreira","vlAdicionais","vlSextaParte","vlGratificacoes", "cdConta", "vlTotalProvento", 
                    "vlTotalDesconto", "vlSalarioEsposa", "vlAuxilioAlimentacao", "vlSalarioFamilia", "vlSalarioBase", "vlBaseINSS", 
                    "vlBaseFGTS", "vlFTGS", "vlBaseIRRF", "vlFaixaIRRF", "cdProvento", "nmProvento", "nrReferencia", "vlProvento", "vlDesonto", 
                    "mmReferencia", "aaReferencia", "vlTotalLiquido", "vlMargemConsignado", "mmReferenciaNome", "dsRecadastroPendente", "dtEmissao",
                     "horaEmissao", "chaveValidacao","vlVantagemPessoal","vlSomaComposicao","dsMensagemLinha1", "dsMensagemLinha2","msgDecimoTerceiro",
                     "vencimentoDecimoTerceiro", "nmCargoEfetivo", "vlVencimentoComFerias", "EstruturaNivel1", "EstruturaNivel2", "EstruturaNivel3", "EstruturaNivel4",
                     "EstruturaNivel5", "EstruturaNivel6", "EstruturaNivel7","cdNivelSalarial", "cdNivelSalarialEfetivo"};

                DataTable table = new DataTable("Hollerith");

                DataColumn column;

                // cria uma coluna autoicremet, não conta pra esse loop
                DataColumn column1 = new DataColumn();
                column1.DataType = System.Type.GetType("System.Int32");
                column1.ColumnName = "id";
                column1.AutoIncrement = true;
                table.Columns.Add(column1);

                for (int i = 0; i < names.Count(); i++)
                {
                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = names[i];
                    column.DefaultValue = "";
                    table.Columns.Add(column);
                }

                // Make the ID column the primary key column.
                DataColumn[] PrimaryKeyColumns = new DataColumn[1];
                PrimaryKeyColumns[0] = column1;
                table.PrimaryKey = PrimaryKeyColumns;
                return table;
            }
            catch (Exception ex)
            {
                ET.ErrTrap(ex, "MakeNamesTable()");
                return null;
            }
        }

        private static DataTable MakeNamesTableRelatorioPonto()
        {
            // cria todas as colunas
            try
            {
                // A null entry still adds a string column. DataColumnCollection gives an
                // empty-named column a generated name, so these positions hold unnamed columns the
                // builder never writes.
                string[] names = new string[] { "nmCliente", "dsEnderecoCliente", "nmCidade", "sgUF", "nrCNPJ", "cdFuncionario", 
                    "nmFuncionario", "dtNascimento", "dtAdmissao", "nrCPF", "dsTurno","nmCARGO",
                    null, null, null, null,
                    "cdMatricula","dtPeriodoDe","dtPeriodoAte",
                    null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
                    "dtRegistro","hrEntrada","hrInicioAlmoco","hrFimAlmoco","hrSaida","hrNormais","hrExtras","qtdFaltas",
                    "vlTotalHN","vlTotalHE","vlTotalFaltas","vlTotalAdNoturno","vlTotalDSR","vlTotalHENA",
                    "vlTotalBHC","vlTotalBHD","vlTotalDiferencaBHD","vlTotalBHorasAnterior","vlTotalBHoras",
                    null};

                // Built like the other two tables. The timesheet builder writes only the named
                // columns.
                DataTable table = new DataTable("RelatorioPonto");

                DataColumn column;

                // cria uma coluna autoicremet, não conta pra esse loop
                DataColumn column1 = new DataColumn();
                column1.DataType = System.Type.GetType("System.Int32");
                column1.ColumnName = "id";
                column1.AutoIncrement = true;
                table.Columns.Add(column1);

                for (int i = 0; i < names.Count(); i++)
                {
                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = names[i];
                    column.DefaultValue = "";
                    table.Columns.Add(column);
                }

                // Make the ID column the primary key column.
                DataColumn[] PrimaryKeyColumns = new DataColumn[1];
                PrimaryKeyColumns[0] = column1;
                table.PrimaryKey = PrimaryKeyColumns;
                return table;
            }
            catch (Exception ex)
            {
                ET.ErrTrap(ex, "MakeNamesTable()");
                return null;
            }
        }

        /// <summary>
        /// Returns the text unchanged when it already has '.', '-' or '/' after position 0.
        /// Otherwise it pads to 14 digits and punctuates: "1234567000189" becomes
        /// "01.234.567/0001-89". Empty input returns "", and digits past 14 are dropped by the
        /// Substring calls.
        /// </summary>
        public static string FormatCnpj(string cnpj)
        {
            if (cnpj.IndexOf('.') > 0 || cnpj.IndexOf('-') > 0 || cnpj.IndexOf('/') > 0)
            {
                return cnpj;
            }
            else
            {
                string rcnpj = TratarCnpj(cnpj);
                if (!string.IsNullOrEmpty(rcnpj))
                {
                    rcnpj = rcnpj.Substring(0, 2) + "." + rcnpj.Substring(2, 3) + "." + rcnpj.Substring(5, 3) + "/" + rcnpj.Substring(8, 4) + "-" + rcnpj.Substring(12, 2);
                }
                return rcnpj;
            }
        }

        /// <summary>
        /// Same rule for an 11-digit CPF: "1234567890" becomes "012.345.678-90". Input already
        /// holding '.' or '-' after position 0 is returned as is, and empty input returns "".
        /// </summary>
        public static string FormatCpf(string cpf)
        {
            if (cpf.IndexOf('.') > 0 || cpf.IndexOf('-') > 0)
            {
                return cpf;
            }
            else
            {
                string rcpf = TratarCpf(cpf);
                if (!string.IsNullOrEmpty(rcpf))
                {
                    rcpf = rcpf.Substring(0, 3) + "." + rcpf.Substring(3, 3) + "." + rcpf.Substring(6, 3) + "-" + rcpf.Substring(9, 2);
                }
                return rcpf;
            }
        }

        /// <summary>
        /// Left-pads with zeros to 11 characters. Longer text is kept whole, and null or empty
        /// gives "".
        /// </summary>
        public static string TratarCpf(string cpf)
        {
            string rcpf = string.Empty;
            if (!string.IsNullOrEmpty(cpf))
            {
                rcpf = cpf.PadLeft(11, '0');
            }
            return rcpf;
        }

        /// <summary>
        /// Left-pads with zeros to 14 characters. Longer text is kept whole, and null or empty
        /// gives "".
        /// </summary>
        public static string TratarCnpj(string cnpj)
        {
            string rcnpj = string.Empty;
            if (!string.IsNullOrEmpty(cnpj))
            {
                rcnpj = cnpj.PadLeft(14, '0');
            }
            return rcnpj;
        }


        /// <summary>
        /// Reads each amount from the user's row as pt-BR and writes it back as "#,##0.00" pt-BR,
        /// so "1234,5" becomes "1.234,50". A missing column throws to InformeRendimento's catch.
        /// DECIMOTERCEIROIRRF is the exception: it is optional and falls back to "0,00".
        /// </summary>
        private InformeRendimento PreencherInformeRendimento(DataRow row)
        {
            CultureInfo brazil = CultureInfo.CreateSpecificCulture("pt-BR");
            var informe = new InformeRendimento()
            {
                
                TotalRendimentos = Convert.ToDecimal(decimal.Parse(row["TOTALRENDIMENTO"].ToString(), brazil)).ToString("#,##0.00", brazil),
                ContribuicaoPrevidenciariaOficial = Convert.ToDecimal(decimal.Parse(row["CONTPREV"].ToString(), brazil)).ToString("#,##0.00", brazil),
                FAPI = Convert.ToDecimal(decimal.Parse(row["PREVPRIVADA"].ToString(), brazil)).ToString("#,##0.00", brazil),
                Pensao = Convert.ToDecimal(decimal.Parse(row["PENSAOJUDICIAL"].ToString(), brazil)).ToString("#,##0.00", brazil),
                IRRetido = Convert.ToDecimal(decimal.Parse(row["IMPOSTORETIDO"].ToString(), brazil)).ToString("#,##0.00", brazil),
                SalFamilia = Convert.ToDecimal(decimal.Parse(row["SALFAMILIA"].ToString(), brazil)).ToString("#,##0.00", brazil),
                Aposentado65Anos = Convert.ToDecimal(decimal.Parse(row["PARCPROVAPOSENT"].ToString(), brazil)).ToString("#,##0.00", brazil),
                DiariasAjudaCusto = Convert.ToDecimal(decimal.Parse(row["DIAAJUDCUSTO"].ToString(), brazil)).ToString("#,##0.00", brazil),
                MolestiaGrave = Convert.ToDecimal(decimal.Parse(row["PROVPENSAO"].ToString(), brazil)).ToString("#,##0.00", brazil),
                RendLucroDistr = Convert.ToDecimal(decimal.Parse(row["RENDLUCRODISTR"].ToString(), brazil)).ToString("#,##0.00", brazil),
                Indenizacoes = Convert.ToDecimal(decimal.Parse(row["INDENIZACOES"].ToString(), brazil)).ToString("#,##0.00", brazil),
                OutrosIsentos = Convert.ToDecimal(decimal.Parse(row["OUTROSISENTOS"].ToString(), brazil)).ToString("#,##0.00", brazil),
                DecimoTerceiro = Convert.ToDecimal(decimal.Parse(row["DECIMOTERCEIRO"].ToString(), brazil)).ToString("#,##0.00", brazil),
                DecimoTerceiroIrrf = row.Table.Columns.Contains("DECIMOTERCEIROIRRF") ? Convert.ToDecimal(decimal.Parse(row["DECIMOTERCEIROIRRF"].ToString(), brazil)).ToString("#,##0.00", brazil) : "0,00"
            };
            return informe;
        }
    }
}
