/*
 * Inserts accounting and payroll rows directly through DataSite.Execute, calls the revenue and
 * payroll facades from FacadeFactory.Current, and checks their results against totals worked out
 * by hand from those rows. Each xUnit fact only names a static method for DataSite.Run. That
 * method deletes its rows by fixed keys, inserts, queries and asserts, then deletes again in a
 * finally block, so a failing assert leaves no rows behind. The revenue case uses the accounting
 * database of DataSite.Year. The payroll case uses the database named Folha with a fixed 2030
 * calendar.
 */
using System;
using System.Linq;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web;
using Xunit;

namespace Pridemex.Tests.Data
{
    /// <summary>
    /// The revenue and payroll queries (012 ReceitaRepository, FolhaPagamentoRepository,
    /// ServidorFolhaPagamentoRepository: raw T-SQL through Dapper) on ERP rows inserted here, in
    /// the database ServidorHelper picks from the seed's PTServ/PTBancDado rows: accounting of the
    /// asked fiscal year ("Contabilidade" + year), payroll without a year ("Folha"; the seed's
    /// TipoSistemaFolha parameter 1 selects the "VB" payroll tables).
    /// </summary>
    [Collection("Site data")]
    public class ErpQueryTests
    {
        /// <summary>
        /// Keys of the rows this class inserts. CleanRevenue deletes by Categoria and Ficha, and
        /// CleanPayroll by the payroll keys, so any other row holding the same key in those tables
        /// is removed too. Entidade is only stored on the ficha and used as the query filter.
        /// </summary>
        private const int Ficha = 730901, Categoria = 11125001, Entidade = 7309;
        /// <summary>
        /// Empresa is the CD_PRIDEMEX of every payroll row, and the parameters and movements are
        /// deleted by it. Cargo and Evento share one value but sit in different columns.
        /// </summary>
        private const int Empresa = 999999, Cargo = 7309, Maria = 730901, Jose = 730902, Evento = 7309, Divisao = 73;

        [Fact]
        public void BudgetRevenueSumsTheFichasMovementsUpToTheEndDate()
        {
            // DataSite.Run receives this type and a method name rather than a delegate. The named
            // methods are public and static, unlike the private cleanup helpers.
            DataSite.Run(typeof(ErpQueryTests), nameof(RevenueInSite));
        }

        [Fact]
        public void PayrollListsTheClosedMonthPerEmployeeAndPerJob()
        {
            DataSite.Run(typeof(ErpQueryTests), nameof(PayrollInSite));
        }

        public static void RevenueInSite()
        {
            // The accounting database exists per fiscal year, so its name, the CD_EXERCICIO values
            // and every date built by day(m, d) all take DataSite.Year.
            var db = "Contabilidade" + DataSite.Year;
            var y = DataSite.Year;
            Func<int, int, DateTime> day = (m, d) => new DateTime(y, m, d);
            // Cleared first as well, so rows left by an interrupted earlier run cannot clash with
            // the keys inserted below.
            CleanRevenue(db);
            try
            {
                DataSite.Execute(db, "INSERT INTO CONTCATEGORIAECONOMICARECEITA (CD_CATEGORIAECONOMICARECEITA, NM_CATEGORIAECONOMICARECEITA) VALUES (@Categoria, 'IMPOSTO PREDIAL E TERRITORIAL URBANO')", new { Categoria });
                // The ficha ties together the category, the entity and the budgeted 1000.5 that is
                // expected back as ValorOrcado.
                DataSite.Execute(db, @"INSERT INTO CONTFICHARECEITA (CD_PRIDEMEX, CD_EXERCICIO, CD_FICHAREC, DS_RECEITA, VL_ORCADO, CD_CATEGORIAECONOMICARECEITA, CD_ENTIDADE)
                                       VALUES (1, @y, @Ficha, 'IPTU', 1000.5, @Categoria, @Entidade)", new { y, Ficha, Categoria, Entidade });
                // Only FL_DEPRET D with FL_TIPO R should count as collected, and FL_DEPRET R as
                // cancelled. The FL_TIPO E movement and the 1 May one, which lies past the 31
                // March end date, are expected to stay out.
                var movements = new[]
                {
                    new { dia = day(2, 10), depret = "D", tipo = "R", valor = 300.25m },
                    new { dia = day(3, 5), depret = "D", tipo = "R", valor = 200m },
                    new { dia = day(3, 6), depret = "R", tipo = "R", valor = 50m },
                    new { dia = day(3, 7), depret = "D", tipo = "E", valor = 999m },
                    new { dia = day(5, 1), depret = "D", tipo = "R", valor = 400m },
                };
                foreach (var m in movements)
                {
                    DataSite.Execute(db, @"INSERT INTO CONT_MOVIMENTACAO (CD_PRIDEMEX, CD_EXERCICIO, CD_FICHAREC, DT_MOVTO, FL_DEPRET, FL_TIPO, VL_MOVIMENTO)
                                           VALUES (1, @y, @Ficha, @dia, @depret, @tipo, @valor)", new { y, Ficha, m.dia, m.depret, m.tipo, m.valor });
                }
                // The 700 of 20 January falls inside the range and becomes ValorLancado. The 80 of
                // 1 June, inserted next, lies past the end date.
                DataSite.Execute(db, "INSERT INTO CONTRECEITAGESTAOFISCAL (CD_RECEITA, DT_RECEITAGESTAOFISCAL, VL_RECEITAGESTAOFISCAL) VALUES (@Ficha, @dia, 700)", new { Ficha, dia = day(1, 20) });
                DataSite.Execute(db, "INSERT INTO CONTRECEITAGESTAOFISCAL (CD_RECEITA, DT_RECEITAGESTAOFISCAL, VL_RECEITAGESTAOFISCAL) VALUES (@Ficha, @dia, 80)", new { Ficha, dia = day(6, 1) });

                var facade = FacadeFactory.Current.GetReceita();
                // Asked for 1 January to 31 March of the year, filtered to the inserted entity.
                var list = facade.PesquisarReceitaOrcamentaria(y, EnumTipoReceita.Orcamentaria, day(1, 1), day(3, 31), Entidade, false);

                DataSite.Succeeded(facade);
                // The ficha and its category come back joined into one result row.
                var r = Assert.Single(list);
                Assert.Equal(Ficha, r.Ficha);
                Assert.Equal("IPTU", r.DescricaoFicha);
                Assert.Equal(Categoria, r.Codigo);
                Assert.Equal("IMPOSTO PREDIAL E TERRITORIAL URBANO", r.Descricao);
                Assert.Equal(1000.5m, r.ValorOrcado);
                Assert.Equal(700m, r.ValorLancado);
                // 300.25 (10 February) + 200 (5 March) = 500.25. The 999 of type E and the 400 of
                // 1 May are not counted.
                Assert.Equal(500.25m, r.ValorMes);
                // Only the FL_DEPRET R movement of 50 counts here.
                Assert.Equal(50m, r.ValorCancelado);
                // Collected is the period total less cancellations: 500.25 − 50 = 450.25.
                Assert.Equal(450.25m, r.ValorArrecadado);
                // The next entity code matches nothing, which shows the entity filter applies to
                // the ficha.
                Assert.Empty(facade.PesquisarReceitaOrcamentaria(y, EnumTipoReceita.Orcamentaria, day(1, 1), day(3, 31), Entidade + 1, false));
            }
            finally
            {
                CleanRevenue(db);
            }
        }

        /// <summary>
        /// Deletes by Categoria and Ficha alone, across every fiscal year the tables hold, since no
        /// delete filters on CD_EXERCICIO.
        /// </summary>
        private static void CleanRevenue(string db)
        {
            DataSite.Execute(db, "DELETE FROM CONTCATEGORIAECONOMICARECEITA WHERE CD_CATEGORIAECONOMICARECEITA = @Categoria", new { Categoria });
            DataSite.Execute(db, "DELETE FROM CONTFICHARECEITA WHERE CD_FICHAREC = @Ficha", new { Ficha });
            DataSite.Execute(db, "DELETE FROM CONT_MOVIMENTACAO WHERE CD_FICHAREC = @Ficha", new { Ficha });
            DataSite.Execute(db, "DELETE FROM CONTRECEITAGESTAOFISCAL WHERE CD_RECEITA = @Ficha", new { Ficha });
        }

        public static void PayrollInSite()
        {
            // The payroll database has no year in its name. The 2030 calendar comes only from the
            // FOLHPARAMETROS rows below.
            const string db = "Folha";
            CleanPayroll(db);
            try
            {
                // the payroll is open at April 2030: March 2030 is the last closed month
                DataSite.Execute(db, "INSERT INTO FOLHPARAMETROS (CD_PARAMETRO, CD_PRIDEMEX, DS_VALOR) VALUES ('ANOEXERCICIO', @Empresa, '2030')", new { Empresa });
                DataSite.Execute(db, "INSERT INTO FOLHPARAMETROS (CD_PARAMETRO, CD_PRIDEMEX, DS_VALOR) VALUES ('MESEXERCICIO', @Empresa, '4')", new { Empresa });
                DataSite.Execute(db, "INSERT INTO FOLHCARGOFUNCAO (CD_CARGOFUNCAO, DS_CARGOFUNCAO) VALUES (@Cargo, 'PROFESSOR')", new { Cargo });
                // The department name for 2030. The consolidated rows point to it through
                // CD_NIVELADM1, and ListarServidor should return it as CodigoDepartamento and
                // DescricaoDepartamento.
                DataSite.Execute(db, "INSERT INTO FOLHDIVADM (AA_EXERCICIO, CD_DIVADM, CD_NIVELESTRUT, NM_DIVADM) VALUES (2030, @Divisao, 1, 'SECRETARIA DE EDUCAÇÃO')", new { Divisao });
                // The March 2030 matrix row stores Evento's code as text in DS_VALOR. Evento is
                // also the event of both monthly movements inserted for Maria below.
                DataSite.Execute(db, "INSERT INTO FOLHMATRIZCALCVALOR (AA_EXERCICIO, MM_EXERCICIO, CD_DIVISAO, CD_MATRIZ, DS_VALOR) VALUES (2030, 3, 2, 20, @valor)", new { valor = Evento.ToString() });
                // The two employees differ only in code, name and CD_VINCEMPR (1 and 92). The
                // monthly listings are expected to return Maria alone, while the plain server list
                // holds both.
                foreach (var e in new[] { new { cd = Maria, nome = "Maria da Silva", vinc = 1 }, new { cd = Jose, nome = "José Souza", vinc = 92 } })
                {
                    DataSite.Execute(db, "INSERT INTO FOLHFUNCIONARIO (CD_FUNCIONARIO, NM_FUNCIONARIO, CD_VINCEMPR, DT_ADMISSAO) VALUES (@cd, @nome, @vinc, @admissao)", new { e.cd, e.nome, e.vinc, admissao = new DateTime(2015, 2, 1) });
                    // Consolidated rows for March, the closed month, and April, the open month,
                    // each with base 3000, gross 3500.4 and net 2800.1.
                    foreach (var mes in new[] { 3, 4 })
                    {
                        DataSite.Execute(db, @"INSERT INTO FOLHFUNCMOVTOCONSOLIDADO (CD_PRIDEMEX, AA_REFERENCIA, MM_REFERENCIA, CD_FUNCIONARIO, CD_CARGOFUNCAO, CD_NIVELADM1, FL_ORIGEMCALCULO, VL_SALARIO, VL_PROVENTOS, VL_LIQUIDO)
                                               VALUES (@Empresa, 2030, @mes, @cd, @Cargo, @Divisao, 'CFOLH', 3000, 3500.4, 2800.1)", new { Empresa, mes, e.cd, Cargo, Divisao });
                    }
                }
                // Two March movements of Maria under the same event: 120 with origin CFOLH, and
                // 500 with origin ADTOQ inserted next.
                DataSite.Execute(db, "INSERT INTO FOLHFUNCMOVTOMES (CD_PRIDEMEX, AA_REFERENCIA, MM_REFERENCIA, CD_FUNCIONARIO, CD_EVENTO, FL_ORIGEMCALCULO, VL_MOVTO) VALUES (@Empresa, 2030, 3, @Maria, @Evento, 'CFOLH', 120)", new { Empresa, Maria, Evento });
                DataSite.Execute(db, "INSERT INTO FOLHFUNCMOVTOMES (CD_PRIDEMEX, AA_REFERENCIA, MM_REFERENCIA, CD_FUNCIONARIO, CD_EVENTO, FL_ORIGEMCALCULO, VL_MOVTO) VALUES (@Empresa, 2030, 3, @Maria, @Evento, 'ADTOQ', 500)", new { Empresa, Maria, Evento });

                var facade = FacadeFactory.Current.GetFolhaPagamento();
                // Exactly one employee for March: Jose, with CD_VINCEMPR 92, is expected to be
                // left out.
                var servidor = Assert.Single(facade.ListarServidor(2030, 3, 0, 0));
                DataSite.Succeeded(facade);
                Assert.Equal(2030, servidor.Exercicio);
                Assert.Equal(Maria, servidor.CodigoServidor);
                Assert.Equal("Maria da Silva", servidor.NomeServidor);
                Assert.Equal(new DateTime(2015, 2, 1), servidor.DataAdmissao);
                Assert.Equal("PROFESSOR", servidor.NomeCargoFuncao);
                Assert.Equal(3000m, servidor.ValorBase);
                Assert.Equal(3500.4m, servidor.ValorBruto);
                // 2920.1 = the consolidated net 2800.1 + the 120 CFOLH movement. The ADTOQ 500 is
                // not added to the net.
                Assert.Equal(2920.1m, servidor.ValorLiquido);
                // The ADTOQ movement is reported on its own as the advance.
                Assert.Equal(500m, servidor.ValorAdiantamento);
                Assert.Equal(Divisao, servidor.CodigoDepartamento);
                Assert.Equal("SECRETARIA DE EDUCAÇÃO", servidor.DescricaoDepartamento);
                // MESEXERCICIO marks April as open, so its consolidated rows are not listed.
                Assert.Empty(facade.ListarServidor(2030, 4, 0, 0));

                // Per job the net stays at the consolidated 2800.1, without the 120 that the
                // per-employee net adds.
                var cargo = Assert.Single(facade.ListarCargoFuncao(2030, 3, 0));
                Assert.Equal(Cargo, cargo.CodigoCargoFuncao);
                Assert.Equal(1, cargo.Quantidade);
                Assert.Equal(2800.1m, cargo.ValorLiquido);
                Assert.Equal(500m, cargo.ValorAdiantamento);

                // a second advance line of the employee counts her once and sums both advances
                DataSite.Execute(db, "INSERT INTO FOLHFUNCMOVTOMES (CD_PRIDEMEX, AA_REFERENCIA, MM_REFERENCIA, CD_FUNCIONARIO, CD_EVENTO, FL_ORIGEMCALCULO, VL_MOVTO) VALUES (@Empresa, 2030, 3, @Maria, @Outro, 'ADTOQ', 250)", new { Empresa, Maria, Outro = Evento + 1 });
                cargo = Assert.Single(facade.ListarCargoFuncao(2030, 3, 0));
                Assert.Equal(1, cargo.Quantidade);
                Assert.Equal(2800.1m, cargo.ValorLiquido);
                // 500 + 250, although the second line carries a different event.
                Assert.Equal(750m, cargo.ValorAdiantamento);

                // This listing includes Jose as well and gives names upper-cased, unlike
                // ListarServidor.
                var servidores = FacadeFactory.Current.GetServidorFolhaPagamento().Listar();
                Assert.Contains(servidores, x => x.Codigo == Maria && x.Nome == "MARIA DA SILVA");
                Assert.Contains(servidores, x => x.Codigo == Jose);
            }
            finally
            {
                CleanPayroll(db);
            }
        }

        private static void CleanPayroll(string db)
        {
            // One anonymous object carries every key and is passed to each delete.
            var keys = new { Empresa, Cargo, Maria, Jose, Divisao };
            DataSite.Execute(db, "DELETE FROM FOLHPARAMETROS WHERE CD_PRIDEMEX = @Empresa", keys);
            DataSite.Execute(db, "DELETE FROM FOLHCARGOFUNCAO WHERE CD_CARGOFUNCAO = @Cargo", keys);
            DataSite.Execute(db, "DELETE FROM FOLHDIVADM WHERE CD_DIVADM = @Divisao AND AA_EXERCICIO = 2030", keys);
            // Takes every matrix row of 2030, not only the one inserted above.
            DataSite.Execute(db, "DELETE FROM FOLHMATRIZCALCVALOR WHERE AA_EXERCICIO = 2030", keys);
            DataSite.Execute(db, "DELETE FROM FOLHFUNCIONARIO WHERE CD_FUNCIONARIO IN (@Maria, @Jose)", keys);
            // Consolidated and monthly movements are removed by Empresa alone, whatever their
            // month.
            DataSite.Execute(db, "DELETE FROM FOLHFUNCMOVTOCONSOLIDADO WHERE CD_PRIDEMEX = @Empresa", keys);
            DataSite.Execute(db, "DELETE FROM FOLHFUNCMOVTOMES WHERE CD_PRIDEMEX = @Empresa", keys);
        }
    }
}
