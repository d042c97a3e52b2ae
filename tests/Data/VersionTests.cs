using System.Linq;
using Pridemex.PortalTransparencia.Web;
using Xunit;

namespace Pridemex.Tests.Data
{
    /// <summary>
    /// ServidorFacade.AtualizarVersao runs at every session start: its guarded DDL (INFORMATION_SCHEMA,
    /// sys.columns / Object_ID, CREATE TABLE with IDENTITY, ALTER TABLE ADD / DROP / ALTER COLUMN) and
    /// the one-time migration (skipped: the seed's PTConf.CodVers is '1.0') run twice on the portal
    /// database and leave its schema and seed as they should be.
    /// </summary>
    [Collection("Site data")]
    public class VersionTests
    {
        private const string Db = "PortalTransparencia";

        [Fact]
        public void RunningTheVersionUpdateTwiceRestoresTheSchemaAndKeepsTheSeed()
        {
            DataSite.Run(typeof(VersionTests), nameof(TwiceInSite));
        }

        public static void TwiceInSite()
        {
            var seed = Seed();
            // what an older database looks like: the logo still stored in CCInst, no group e-mail,
            // no report header table (dropped only when it holds nothing)
            DataSite.Execute(Db, "ALTER TABLE CCInst ADD ArqLogo VARBINARY(MAX) NULL");
            DataSite.Execute(Db, "ALTER TABLE CCGrupUsua DROP COLUMN DesEmai");
            DataSite.Execute(Db, "IF NOT EXISTS (SELECT 1 FROM CCCabeRela) DROP TABLE CCCabeRela");

            var facade = FacadeFactory.Current.GetServidor();
            facade.AtualizarVersao();
            DataSite.Succeeded(facade);
            facade.AtualizarVersao();
            DataSite.Succeeded(facade);

            Assert.Equal(0, Column("CCInst", "ArqLogo"));
            Assert.Equal(1, Column("CCInst", "UrlLogo"));
            Assert.Equal(1, Column("CCGrupUsua", "DesEmai"));
            Assert.Equal(1, Column("CCTela", "UrlIcon"));
            // (the stand-in keeps names in PostgreSQL's lower case; SQL Server compares them case-insensitively)
            Assert.Equal(new[] { "IdCabeRela", "IdSist", "IsExibUsua", "ValCamp1", "ValCamp2", "ValCamp3" },
                DataSite.Query<string>(Db, "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'CCCabeRela' ORDER BY COLUMN_NAME"), System.StringComparer.OrdinalIgnoreCase);
            Assert.Equal("YES", DataSite.Scalar<string>(Db, "SELECT IS_NULLABLE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'PTBancDado' AND COLUMN_NAME = 'NumExer'"));
            Assert.Equal(seed, Seed());
            Assert.Equal("1.0", DataSite.Scalar<string>(Db, "SELECT CodVers FROM PTConf"));
            Assert.Equal(23, DataSite.Scalar<int>(Db, "SELECT COUNT(*) FROM CCSist"));
            Assert.Equal(new[] { 1, 2, 3 }, DataSite.Query<int>(Db, "SELECT IdTipoServ FROM PTServ ORDER BY IdServ"));
        }

        private static int Column(string table, string column)
        {
            return DataSite.Scalar<int>(Db, "SELECT COUNT(*) FROM sys.columns WHERE Name = @column AND Object_ID = Object_ID(@table)", new { table, column });
        }

        /// <summary>
        /// The seed rows the update could touch: systems, parameters, configuration, servers and
        /// their databases, screens.
        /// </summary>
        private static string Seed()
        {
            return string.Join("\n", new[]
            {
                "SELECT CAST(IdSist AS NVARCHAR(10)) + ' ' + CodSist + ' ' + NomSist FROM CCSist ORDER BY IdSist",
                "SELECT CAST(IdTipoPara AS NVARCHAR(10)) + ' ' + ValPara FROM PTPara ORDER BY IdPara",
                "SELECT CAST(IdConf AS NVARCHAR(10)) + ' ' + CodVers + ' ' + DesApre + ' ' + DesLegi FROM PTConf ORDER BY IdConf",
                "SELECT CAST(IdServ AS NVARCHAR(10)) + ' ' + CAST(IdTipoServ AS NVARCHAR(10)) + ' ' + NomServ FROM PTServ ORDER BY IdServ",
                "SELECT CAST(IdServ AS NVARCHAR(10)) + ' ' + ISNULL(CAST(NumExer AS NVARCHAR(10)), '-') + ' ' + NomBanc FROM PTBancDado ORDER BY IdBancDado",
                "SELECT CAST(IdTela AS NVARCHAR(10)) + ' ' + NomTitu + ' ' + CAST(TipExibAtua AS NVARCHAR(10)) FROM CCTela ORDER BY IdTela",
            }.SelectMany(sql => DataSite.Query<string>(Db, sql)));
        }
    }
}
