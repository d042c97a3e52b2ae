using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Pridemex.Tests.Site;

namespace Pridemex.Tests.HR
{
    /// <summary>
    /// The HR self-service site (018) laid out by scripts/hr-site.sh and run in-process, with an SMTP sink
    /// of its own, and a payslip file of this month (the payroll system's export) holding the test employees.
    /// </summary>
    public class HrSite : IDisposable
    {
        public static readonly string Mes = DateTime.Today.ToString("MMyyyy");
        private readonly Process _smtp;

        public HrSite()
        {
            MailLog = Path.Combine(Path.GetTempPath(), "hr-site-tests-mail-" + Process.GetCurrentProcess().Id + ".log");
            File.WriteAllText(MailLog, "");
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            var port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            _smtp = Process.Start(new ProcessStartInfo("python3", "-u -m smtpd -n -c DebuggingServer 127.0.0.1:" + port) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            _smtp.OutputDataReceived += (sender, e) => File.AppendAllText(MailLog, e.Data + "\n");
            _smtp.BeginOutputReadLine();
            Site = SiteHost.Create("scripts/hr-site.sh", "HR_SMTP_PORT=" + port + " HR_BIN=\"" + Path.Combine(SiteHost.Root, "018_PRIDEMEX", "bin", "Debug") + "\"");
            // the site's own SQL login, as SenhaInstalacao.aspx makes it on a fresh database (HrLoginTests)
            // (made anew: a login outlives the databases that setup.sh fresh recreates, with whatever password it had)
            Sa("IF EXISTS(SELECT * FROM SYSUSERS WHERE name = 'PRIDEMEXWeb') EXEC sp_dropuser 'PRIDEMEXWeb' IF EXISTS(SELECT 1 FROM master.dbo.syslogins WHERE name = 'PRIDEMEXWeb') EXEC sp_droplogin 'PRIDEMEXWeb' EXEC sp_addlogin 'PRIDEMEXWeb','rhweb' EXEC sp_grantdbaccess 'PRIDEMEXWeb'");
            File.WriteAllText(Path.Combine(Site.PhysicalPath, "App_Data", "HOLLERITH" + Mes + ".xml"), Holerite(Enumerable.Range(9101, 6)));
        }

        private const string Cliente = "<NOME>PREFEITURA DE TESTE</NOME><ENDERECO>RUA A, 1</ENDERECO><CIDADE>TESTE</CIDADE><ESTADO>SP</ESTADO><CNPJ>00000000000191</CNPJ><IE>ISENTO</IE>";

        public SiteHost Site { get; private set; }

        public string MailLog { get; private set; }

        /// <summary>A payslip file of the payroll system with these employees.</summary>
        public static string Holerite(System.Collections.Generic.IEnumerable<int> funcionarios)
        {
            return "<HOLLERITH><CLIENTE>" + Cliente + "</CLIENTE><FUNCIONARIO>" + string.Concat(funcionarios.Select(Funcionario)) + "</FUNCIONARIO></HOLLERITH>";
        }

        /// <summary>Employee n (login hr.teste{n}, CPF 123456789{n % 100}, born 15/03/1980): net 2.700,00.</summary>
        private static string Funcionario(int n)
        {
            Func<string, string, string> e = (nome, valor) => "<" + nome + ">" + valor + "</" + nome + ">";
            Func<int, string, string, string, string> provento = (cod, descricao, venc, desc) => "<PROVENTOS>" + e("COD", cod.ToString()) + e("DESCRICAO", descricao) + e("REFERENCIA", "30") + e("VENCIMENTOS", venc) + e("DESCONTOS", desc) + e("chave", n.ToString()) + "</PROVENTOS>";
            return "<DADOSPESSOAIS chave=\"" + n + "\" login=\"hr.teste" + n + "\">" + e("CODIGO", n.ToString()) + e("NOME", "FUNCIONARIO " + n) + e("DATANASC", "15/03/1980")
                + e("CPF", Cpf(n)) + e("CBO", "1") + e("CARGO", "ANALISTA") + e("MATRICULA", n.ToString()) + e("ADMISSAO", "01/02/2010") + e("VENCIMENTO", "3000,00")
                + string.Concat(new[] { "PLANOCARREIRA", "ADICIONAIS", "SEXTAPARTE", "GRATIFICACOES", "SALARIOESPOSA", "SALARIOFAMILIA", "FAIXAIRRF" }.Select(x => e(x, "0,00")))
                + e("CONTA", "1234") + e("TOTALVENC", "3000,00") + e("TOTALDESC", "300,00") + e("SALARIOBASE", "3000,00") + e("SALCONINSS", "3000,00") + e("BASEFGTS", "3000,00")
                + e("FGTS", "240,00") + e("BASEIRRF", "2700,00") + provento(1, "SALARIO", "3000,00", "0,00") + provento(2, "INSS", "0,00", "300,00") + "</DADOSPESSOAIS>";
        }

        /// <summary>The income statement of the year for employee n (App_Data/RENDIMENTO{yyyy}.xml): total 36.000,00.</summary>
        public void Rendimentos(int n)
        {
            Func<string, string, string> e = (nome, valor) => "<" + nome + ">" + valor + "</" + nome + ">";
            File.WriteAllText(Path.Combine(Site.PhysicalPath, "App_Data", "RENDIMENTO" + DateTime.Today.Year + ".xml"),
                "<RENDIMENTO ANOREF=\"" + DateTime.Today.Year + "\">" + e("CLIENTE", Cliente) + "<FUNCIONARIO><DADOSPESSOAIS chave=\"" + n + "\">"
                + e("CODIGO", n.ToString()) + e("NOME", "FUNCIONARIO " + n) + e("DATANASC", "15/03/1980") + e("CPF", Cpf(n)) + e("TIPORENDIMENTO", "ASSALARIADO") + e("TOTALRENDIMENTO", "36000,00")
                + string.Concat(new[] { "CONTPREV", "PREVPRIVADA", "PENSAOJUDICIAL", "IMPOSTORETIDO", "SALFAMILIA", "PARCPROVAPOSENT", "DIAAJUDCUSTO", "PROVPENSAO", "RENDLUCRODISTR", "INDENIZACOES", "OUTROSISENTOS", "DECIMOTERCEIRO", "OUTROSTRIB" }.Select(x => e(x, "0,00")))
                + e("RESPONSAVELINFO", "RECURSOS HUMANOS") + "</DADOSPESSOAIS></FUNCIONARIO></RENDIMENTO>");
        }

        public static string Cpf(int n)
        {
            return "123456789" + (n % 100).ToString("00");
        }

        /// <summary>The provisional password of employee n: (last 4 of the code, CPF 1-3, birth month, CPF 4-6, birth day) x 5.</summary>
        public static string SenhaProvisoria(int n)
        {
            return (decimal.Parse(n.ToString("0000") + Cpf(n).Substring(0, 3) + "03" + Cpf(n).Substring(3, 3) + "15") * 5).ToString();
        }

        /// <summary>Inside the site: the text of the captcha image the last page showed.</summary>
        public static string Captcha()
        {
            return (string)Type.GetType("ImageHandler.ImgValidator, ImageHandler").GetProperty("Text").GetValue(null, null);
        }

        /// <summary>A statement (or a scalar query) on the site's database, values as @p0, @p1 ...</summary>
        public static object Sql(string sql, params object[] values)
        {
            using (var connection = new SqlConnection("Data Source=127.0.0.1;Initial Catalog=PridemexRH;User Id=PRIDEMEXWeb;Password=rhweb"))
            {
                connection.Open();
                var command = new SqlCommand(sql, connection);
                for (var i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }

        /// <summary>A batch as sa on the site's database.</summary>
        public static void Sa(string sql)
        {
            using (var connection = new SqlConnection("Data Source=127.0.0.1;Initial Catalog=PridemexRH;User Id=sa;Password=standin"))
            {
                connection.Open();
                new SqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            if (!_smtp.HasExited)
            {
                _smtp.Kill();
            }
        }
    }
}
