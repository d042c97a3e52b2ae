/*
 * Checks the audit report set from IoC. It asks the log repository for one user's entries in a
 * period and prints them as text under the user and period, followed by a total. When there are no
 * entries it returns no document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.PortalTransparencia.Report.ReportSet;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Report;
using Xunit;

namespace Pridemex.Tests.Reports
{
    public class AuditReportTests : ReportTest
    {
        public AuditReportTests(ReportWiring wiring) : base(wiring)
        {
        }

        private static AuditoriaReportArgs Args()
        {
            return new AuditoriaReportArgs { NomUsuario = "ana", DataInicial = new DateTime(2016, 5, 1), DataFinal = new DateTime(2016, 5, 31), Format = EnumExportFormat.Text };
        }

        [Fact]
        public void TheUsersLogEntriesArePrintedUnderTheUserAndPeriod()
        {
            // This answer copies the requested user into each entry.
            Wiring.Log.On("ListarPorUsuarioEData", a => new List<Log>
            {
                new Log { NomUsuario = (string) a[0], DatLog = new DateTime(2016, 5, 2, 9, 30, 0), NomTabela = "PTArqu", DesEvento = "Inseriu", IdRegistro = 12, DesLog = "Arquivo LOA 2016.pdf" },
                new Log { NomUsuario = (string) a[0], DatLog = new DateTime(2016, 5, 3, 14, 5, 9), NomTabela = "PTArqu", DesEvento = "Excluiu", IdRegistro = 12, DesLog = "Arquivo LOA 2016.pdf" }
            });

            var lines = ReportWiring.Lines(IoC.TryResolve<IAuditoriaReportSet>().ObterRelatorioAuditoria(Args()));

            Assert.Contains("AUDITORIA", lines);
            Assert.Contains("USUÁRIO: ana - PERÍODO: 01/05/2016 ATÉ 31/05/2016", lines);
            Assert.Contains("Usuário\tana", lines);
            // Each entry is one tab-separated line: date and time, table, event, record id and
            // description.
            Assert.Contains("02/05/2016 09:30:00\tPTArqu\tInseriu\t12\tArquivo LOA 2016.pdf", lines);
            Assert.Contains("03/05/2016 14:05:09\tPTArqu\tExcluiu\t12\tArquivo LOA 2016.pdf", lines);
            // The last line counts the two entries.
            Assert.Equal("TOTAL\t2", lines.Last());
            // The repository is called with user, start and end, in that order.
            Assert.Equal(new object[] { "ana", new DateTime(2016, 5, 1), new DateTime(2016, 5, 31) }, Wiring.Log.Calls.Last().Item2);
        }

        [Fact]
        public void AUserWithoutLogEntriesGivesNoDocument()
        {
            Wiring.Log.On("ListarPorUsuarioEData", a => new List<Log>());

            // An empty list gives null rather than an empty report.
            Assert.Null(IoC.TryResolve<IAuditoriaReportSet>().ObterRelatorioAuditoria(Args()));
        }
    }
}
