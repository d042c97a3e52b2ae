/*
 * Looks up Servidor records and migrates the database schema and seed data to version '1.0'.
 * AtualizarVersao is the entry point. It runs a fixed order of DDL batches through the inherited
 * SqlCommand, each guarded by INFORMATION_SCHEMA or sys.columns checks so a rerun skips finished
 * steps. It then runs a data batch built by joining the string properties. That batch is gated on
 * PTConf having a row with a null CodVers and ends by setting CodVers, so it runs once per
 * database. Because each step is a separate SqlCommand call, columns added in one batch already
 * exist when a later batch uses them.
 */
using Dapper;
using System.Linq;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Data.SqlClient;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.PortalTransparencia.Repository
{
    public class ServidorRepository : Pridemex.Foundation.Core.Data.EntityRepository<Servidor>,
        IServidorRepository
    {
        private SqlConnection _conn;

        /// <summary>
        /// Returns the first server of the given type, or null when none is registered.
        /// </summary>
        public Servidor ObterPorTipo(EnumTipoServidor tipo)
        {
            // No ordering is applied, so when several servers share a type, which one comes back
            // depends on the order in which the database returns rows.
            return this.DbContext
                .Set<Servidor>()
                .Where(x => x.Tipo == tipo)
                .FirstOrDefault();
        }

        /// <summary>
        /// It can be called repeatedly. Every DDL step checks before changing anything and the data
        /// batch checks CodVers, so a second call on a migrated database changes nothing except the
        /// unconditional NumExer ALTER in CreatePTBancDado.
        /// </summary>
        public void AtualizarVersao()
        {
            // The order matters. PTServ, PTConf, PTPara and PTArqu must exist, with IdTipoServ and
            // CodVers added, before the data batch below reads or writes them. CreatePTArqu also
            // needs PTTipoArquivo, PTArquivo and PTArquivoItem to exist when it first creates
            // PTArqu.
            CreatePTServ();
            CreatePTConf();
            CreatePTPara();
            CreatePTArqu();
            CreatePTBancDado();
            CreateCCCabeRela();

            Alter();

            // Trace on a new database: CreatePTConf has just inserted one PTConf row with CodVers
            // NULL, so the IF is true and every statement runs. The final UPDATE then sets CodVers
            // on all rows, so a later call finds no NULL and skips the block. The properties are
            // plain text pasted in this order, so CCSist is reset after PTPara is seeded and
            // before CCTela rows with IdSist 0 are deleted.
            var str = @"
            IF EXISTS (select 1 from PTConf WHERE CodVers IS NULL)
            BEGIN
                " + UpdateCCTela  + @"
                " + UpdatePTConf    + @"
                " + InsertPTPara + @"
                " + InsertCCSist + @"

                UPDATE PTArqu SET NumOrde = 999 WHERE NumOrde = 0
                UPDATE PTServ SET IdTipoServ = 1
                DELETE FROM	CCTela WHERE IdSist = 0

	            UPDATE PTConf SET CodVers = '1.0'
            END";

            // Inside the gated block, PTArqu rows still at NumOrde 0 become 999; CreatePTArqu
            // gives 0 to its second- and third-level rows. Every PTServ row also gets IdTipoServ
            // 1, filling the column that CreatePTServ added as nullable.
            this.SqlCommand(str);
        }

        /// <summary>
        /// Creates PTPara only when no table of that name exists and seeds no rows. The two
        /// starting rows come from InsertPTPara inside the gated batch, which needs this table to
        /// exist first.
        /// </summary>
        public void CreatePTPara()
        {
            string str = @"
            IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTPara')
            BEGIN
                CREATE TABLE [dbo].[PTPara]
                (
	                IdPara INT NOT NULL IDENTITY PRIMARY KEY,
	                IdTipoPara INT NOT NULL,
	                ValPara NVARCHAR(MAX) NOT NULL
                )
            END";

            this.SqlCommand(str);
        }

        /// <summary>
        /// Creates CCCabeRela when missing and otherwise does nothing; nothing else in this class
        /// reads or fills it.
        /// </summary>
        public void CreateCCCabeRela()
        {
            string str = @"
            IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCCabeRela')
            BEGIN
                CREATE TABLE [dbo].[CCCabeRela](
	                [IdCabeRela] [int] IDENTITY(1,1) NOT NULL,
	                [IdSist] [int] NOT NULL,
	                [ValCamp1] [nvarchar](max) NULL,
	                [ValCamp2] [nvarchar](max) NULL,
	                [ValCamp3] [nvarchar](max) NULL,
	                [IsExibUsua] [bit] NOT NULL
                )
            END";

            this.SqlCommand(str);
        }

        /// <summary>
        /// Brings PTConf to its current shape in guarded steps: create the table, add CodVers, add
        /// DesApre and DesLegi, then seed one row (IsExibNotaEmpe 1, IdInstTipo 1) when the table
        /// is empty. The seeded row leaves CodVers NULL, which is what makes the gated batch in
        /// AtualizarVersao run on a new database. The DesApre check alone decides whether DesApre
        /// and DesLegi are both added in one statement.
        /// </summary>
        private void CreatePTConf()
        {
            string str = @"
            IF (NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTConf'))
            BEGIN
	            CREATE TABLE [dbo].[PTConf](
		            [IdConf] [int] IDENTITY(1,1) NOT NULL,
		            [IsExibNotaEmpe] [bit] NOT NULL,
		            [IdInstTipo] [int] NOT NULL
	            ) ON [PRIMARY]
            END

            IF NOT EXISTS(SELECT * FROM sys.columns WHERE Name = N'CodVers' AND Object_ID = Object_ID(N'PTConf'))
            BEGIN
	            ALTER TABLE PTConf
	            ADD CodVers VARCHAR(MAX) NULL
            END

            IF NOT EXISTS(SELECT * FROM sys.columns WHERE Name = N'DesApre' AND Object_ID = Object_ID(N'PTConf'))
            BEGIN
                ALTER TABLE PTConf ADD DesApre VARCHAR(MAX) NULL, DesLegi VARCHAR(MAX) NULL
            END

            IF NOT EXISTS (select 1 from PTConf)
            BEGIN
	            INSERT
	            INTO	PTConf (IsExibNotaEmpe, IdInstTipo)
	            VALUES	(1, 1)
            END";

            this.SqlCommand(str);
        }

        /// <summary>
        /// Creates PTServ with a clustered key on IdServ when missing. Then, on new and older
        /// tables alike, it adds IdTipoServ as nullable if absent; the gated batch in
        /// AtualizarVersao later sets it to 1 on every row.
        /// </summary>
        private void CreatePTServ()
        {
            string str = @"
            IF (NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTServ'))
            BEGIN
                CREATE TABLE [dbo].[PTServ](
	            [IdServ] [int] IDENTITY(1,1) NOT NULL,
	            [NomServ] [varchar](max) NOT NULL,
	            [NomUsua] [varchar](max) NOT NULL,
	            [SenUsua] [varchar](max) NOT NULL,
	                CONSTRAINT [PK_Serv] PRIMARY KEY CLUSTERED
	            (
		            [IdServ] ASC
	            )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
	            ) ON [PRIMARY]
            END

            IF NOT EXISTS(SELECT * FROM sys.columns WHERE Name = N'IdTipoServ' AND Object_ID = Object_ID(N'PTServ'))
            BEGIN
	            ALTER TABLE PTServ ADD IdTipoServ INT NULL
            END";

            this.SqlCommand(str);
        }

        /// <summary>
        /// Creates PTBancDado when missing. The closing ALTER COLUMN sits outside the IF, so it
        /// runs on every call and leaves NumExer a nullable int whatever its earlier definition.
        /// </summary>
        private void CreatePTBancDado()
        {
            string str = @"
            IF (NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTBancDado'))
            BEGIN
	            CREATE TABLE [dbo].[PTBancDado](
		            [IdBancDado] [int] IDENTITY(1,1) NOT NULL,
		            [IdServ] [int] NOT NULL,
		            [NumExer] [int] NULL,
		            [NomBanc] [varchar](max) NOT NULL,
	                CONSTRAINT [PK_BancDado] PRIMARY KEY CLUSTERED
	            (
		            [IdBancDado] ASC
	            )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
	            ) ON [PRIMARY]
	        END

            ALTER TABLE PTBancDado ALTER COLUMN NumExer INT NULL";

            this.SqlCommand(str);
        }

        /// <summary>
        /// Builds PTArqu as a three-level tree linked by IdPai and fills it from PTTipoArquivo,
        /// PTArquivo and PTArquivoItem, all only when PTArqu does not exist yet, so the copy
        /// happens once. Top rows come from PTTipoArquivo, with IdPai NULL and NumOrde taken from
        /// NumOrdem. Second-level rows come from PTArquivo, each under the top row whose NomArqu
        /// equals its type's DesTipoArquivo. Third-level rows come from PTArquivoItem, with IsDado
        /// 1.
        /// </summary>
        private void CreatePTArqu()
        {
            // The three INSERTs must run in this order because each joins rows that the one before
            // inserted. Parents are found by name, not by id. An item goes under the second-level
            // row whose own name equals its PTArquivo's DesArquivo and whose parent's name equals
            // the type's DesTipoArquivo. So two files with the same name under one type make an
            // item match both and be inserted twice.
            string str = @"
            IF (NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTArqu'))
            BEGIN
	            CREATE TABLE [dbo].[PTArqu](
		            [IdArqu] [int] IDENTITY(1,1) NOT NULL,
		            [NomArqu] [varchar](max),
		            [IdTela] [int],
		            [IdPai] [int] NULL,
		            [IsDado] [bit],
		            [ArqDado] [varbinary](max) NULL,
		            [IsExib] [bit],
		            [NumOrde] [int],
		            [DesDado] NVARCHAR(MAX) NULL,
                    [DesResu] NVARCHAR(MAX) NULL,
	                CONSTRAINT [PK__PTArqu__2FC1600B00200768] PRIMARY KEY CLUSTERED
	            (
		            [IdArqu] ASC
	            )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
	            ) ON [PRIMARY]
	            SET ANSI_PADDING OFF

                IF NOT EXISTS(SELECT * FROM sys.columns WHERE Name = N'DesDado' AND Object_ID = Object_ID(N'PTArqu'))
                BEGIN
                    ALTER TABLE PTArqu ADD DesDado NVARCHAR(MAX) NULL
                END

                IF NOT EXISTS(SELECT * FROM sys.columns WHERE Name = N'DesResu' AND Object_ID = Object_ID(N'PTArqu'))
                BEGIN
                    ALTER TABLE PTArqu ADD DesResu NVARCHAR(MAX) NULL
                END

	            INSERT  INTO 
                PTArqu (NomArqu, IdTela, IdPai, IsDado, ArqDado, IsExib, NumOrde)
	            SELECT  DesTipoArquivo, IdTela, NULL, 0, NULL, 1, NumOrdem
	            FROM    PTTipoArquivo
	            ORDER BY	IdTela

	            INSERT
                INTO    PTArqu (NomArqu, IdTela, IdPai, IsDado, ArqDado, IsExib, NumOrde)
	            SELECT	DesArquivo, TA.IdTela, AQ.IdArqu, 0, NULL, A.IsExibir, 0
	            FROM	PTArquivo A
			            INNER JOIN PTTipoArquivo TA ON A.IdTipoArquivo = TA.Id
			            INNER JOIN PTArqu AQ ON AQ.NomArqu = TA.DesTipoArquivo
	            ORDER BY	IdTela, IdArqu, DesArquivo

	            INSERT  
                INTO    PTArqu (NomArqu, IdTela, IdPai, IsDado, ArqDado, IsExib, NumOrde)
	            SELECT	ai.NomArquivoItem, TA.IdTela, AQ.IdArqu, 1, NULL, A.IsExibir, 0
	            FROM	PTArquivoItem AI
			            INNER JOIN PTArquivo A ON AI.IdArquivo = A.Id
			            INNER JOIN PTTipoArquivo TA ON A.IdTipoArquivo = TA.Id
			            INNER JOIN (
				            SELECT	A1.IdArqu, A1.NomArqu AS FILHO, A2.NomArqu AS PAI
				            FROM	PTArqu A1
						            INNER JOIN PTArqu A2 ON A1.IdPai = A2.IdArqu
			            ) AS PAI ON PAI.FILHO = A.DesArquivo AND PAI.PAI = TA.DesTipoArquivo
			            INNER JOIN PTArqu AQ ON PAI.IdArqu = AQ.IdArqu
            END";
            this.SqlCommand(str);
        }

        /// <summary>
        /// Applies four guarded column changes to CCTela, CCGrupUsua and CCInst: add UrlIcon, add
        /// DesEmai, drop ArqLogo if present and add UrlLogo if absent. No method here creates these
        /// tables, so they must already exist, and each check makes a rerun skip finished steps.
        /// Dropping ArqLogo discards any data held in that column.
        /// </summary>
        public void Alter()
        {
            string str = @"
            IF NOT EXISTS(SELECT * FROM sys.columns WHERE Name = N'UrlIcon' AND Object_ID = Object_ID(N'CCTela'))
            BEGIN
	            ALTER TABLE CCTela
	            ADD UrlIcon NVARCHAR(MAX) NULL
            END

            IF NOT EXISTS(SELECT * FROM sys.columns WHERE Name = N'DesEmai' AND Object_ID = Object_ID(N'CCGrupUsua'))
            BEGIN
                ALTER TABLE CCGrupUsua ADD DesEmai NVARCHAR(MAX)
            END

            IF EXISTS(SELECT * FROM sys.columns WHERE Name = N'ArqLogo' AND Object_ID = Object_ID(N'CCInst'))
            BEGIN
                ALTER TABLE CCInst DROP COLUMN ArqLogo
            END

            IF NOT EXISTS(SELECT * FROM sys.columns WHERE Name = N'UrlLogo' AND Object_ID = Object_ID(N'CCInst'))
            BEGIN
                ALTER TABLE CCInst ADD UrlLogo NVARCHAR(MAX) NULL
            END";

            this.SqlCommand(str);
        }

        /// <summary>
        /// SQL text, not run here, that AtualizarVersao pastes into its gated batch to seed PTPara
        /// with two rows. The inserts have no existence check of their own, so they depend on that
        /// gate to run only once.
        /// </summary>
        public string InsertPTPara
        {
            get
            {
                return @"
                INSERT INTO PTPara (IdTipoPara, ValPara) VALUES (1, 2)
                INSERT INTO PTPara (IdTipoPara, ValPara) VALUES (2, 1)";
            }
        }

        /// <summary>
        /// SQL text for the gated batch that empties CCSist and refills it with 23 fixed rows,
        /// IdSist 1 through 23. IDENTITY_INSERT is switched on so the explicit ids are kept instead
        /// of generated ones. It is switched off at the end because SQL Server lets only one table
        /// per session have it on. Fixed ids keep IdSist values stable for rows in CCTela and
        /// CCCabeRela that store them.
        /// </summary>
        public string InsertCCSist
        {
            get
            {
                return @"
                DELETE FROM CCSist
                SET IDENTITY_INSERT [dbo].[CCSist] ON
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (1, N'ALMO', N'ALMO', N'Almoxarifado', N'Sistema de Almoxarifado', N'../../UI/img/ico/almoxarifado.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (2, N'COMP', N'COMP', N'Licitações e Compras', N'Sistema de Licitações e Compras', N'../../UI/img/ico/compras.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (3, N'FOLH', N'FOLH', N'Administração de Pessoal', N'Sistema de Administração de Pessoal', N'../../UI/img/ico/pessoal.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (4, N'ISS', N'ISS', N'ISS', N'Sistema de ISS', N'../../UI/img/ico/fiscal.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (5, N'IPTU', N'IPTU', N'IPTU', N'Sistema de IPTU', N'../../UI/img/ico/iptu.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (6, N'SANE', N'SANE', N'Saneamento', N'Sistema de Saneamento', N'../../UI/img/ico/saneamento.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (7, N'FAED', N'FAED', N'Faturamento Educacional', N'Sistema de Faturamento Educacional', N'../../UI/img/ico/fat-educacional.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (8, N'BIBL', N'BIBL', N'Biblioteca', N'Sistema de Biblioteca', N'../../UI/img/ico/biblioteca.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (9, N'SAUD', N'SAUD', N'Saúde', N'Sistema de Saúde', N'../../UI/img/ico/saude.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (10, N'MALA', N'MALA', N'Mala Direta', N'Sistema de Mala Direta', N'../../UI/img/ico/mala-direta.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (11, N'BLEI', N'BLEI', N'Banco de Leis', N'Sistema de Banco de Leis', N'../../UI/img/ico/leis.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (12, N'GERE', N'GERE', N'Gerencial', N'Sistema de Gerenciamento de Informação', N'../../UI/img/ico/gerencial.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (13, N'LEGI', N'LEGI', N'Processo Legislativo', N'Sistema de Processos Legislativo', N'../../UI/img/ico/processos.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (14, N'FROT', N'FROT', N'Controle de Frota', N'Sistema de Controle de Frota', N'../../UI/img/ico/frota.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (15, N'CEMI', N'CEMI', N'Cemitério', N'Sistema de Cemitério', N'../../UI/img/ico/cemiterio.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (16, N'PROT', N'PROT', N'Protocolo', N'Sistema de Protocolo', N'../../UI/img/ico/protocolo.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (17, N'OUVI', N'OUVI', N'Ouvidoria', N'Sistema de Ouvidoria', N'../../UI/img/ico/ouvidoria.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (18, N'PATR', N'PATR', N'Patrimônio', N'Sistema de Patrimônio', N'../../UI/img/ico/patrimonio.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (19, N'CONT', N'CONT', N'Contabilidade', N'Sistema de Contabilidade', N'../../UI/img/ico/contabilidade.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (20, N'OBRA', N'OBRA', N'Obras', N'Sistema de Obras', N'../../UI/img/ico/obras.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (21, N'PREV', N'PREV', N'Previdenciário', N'Sistema de Previdência', N'../../UI/img/ico/previdenciario.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (22, N'EDUC', N'EDUC', N'Educação', N'Sistema de Educação', N'../../UI/img/ico/educacao.png')
                INSERT [dbo].[CCSist] ([IdSist], [CodSist], [SigPara], [NomSist], [DesSist], [UrlIcon]) VALUES (23, N'PORT', N'PORT', N'Portal da Transparência', N'Site do Portal da Transparência', N'../../UI/img/ico/transparencia.png')
                SET IDENTITY_INSERT [dbo].[CCSist] OFF";
            }
        }

        /// <summary>
        /// SQL text for the gated batch that sets TipExibAtua to 5 on 11 CCTela rows chosen by
        /// exact NomTitu. A title spelled differently, accents included, matches nothing and is
        /// left as it was, with no error.
        /// </summary>
        public string UpdateCCTela
        {
            get
            {
                return @"
                    UPDATE CCTela SET TipExibAtua = 5 WHERE NomTitu = 'Por Servidor'
                    UPDATE CCTela SET TipExibAtua = 5 WHERE NomTitu = 'Por Servidor e Salário'
                    UPDATE CCTela SET TipExibAtua = 5 WHERE NomTitu = 'Por Cargo/Função e Salário'
                    UPDATE CCTela SET TipExibAtua = 5 WHERE NomTitu = 'Contratos'
                    UPDATE CCTela SET TipExibAtua = 5 WHERE NomTitu = 'Licitações'
                    UPDATE CCTela SET TipExibAtua = 5 WHERE NomTitu = 'Convênios'
                    UPDATE CCTela SET TipExibAtua = 5 WHERE NomTitu = 'Terceiro Setor'
                    UPDATE CCTela SET TipExibAtua = 5 WHERE NomTitu = 'Estrutura Administrativa'
                    UPDATE CCTela SET TipExibAtua = 5 WHERE NomTitu = 'Precatórios'
                    UPDATE CCTela SET TipExibAtua = 5 WHERE NomTitu = 'Legislação Municipal'
                    UPDATE CCTela SET TipExibAtua = 5 WHERE NomTitu = 'Restos a Pagar'";
            }
        }

        /// <summary>
        /// SQL text for the gated batch that overwrites DesApre and DesLegi on every PTConf row,
        /// since neither UPDATE has a WHERE clause. Each value is one quoted literal, so any
        /// apostrophe added to the text would have to be doubled. DesLegi wraps each reference in
        /// [link] and [fim link] markers, which the column stores as plain characters.
        /// </summary>
        public string UpdatePTConf
        {
            get
            {
                return @"
                UPDATE  PTConf
                SET     DesApre =
                'Com objetivo de demonstrar informações referente as contas públicas à sociedade com base nas leis vigentes da transparência públicas, Lei complementar 131 de 27 de maio de 2009 (Lei da Transparência Pública), a Lei Complementar nº 101, de 4 de maio de 2000 (Lei de Responsabilidade Fiscal) e a Lei 11.527/2011 (Lei Brasileira de Acesso a Informação).

                A Lei complementar 131 de 27 de maio de 2009: Acrescenta dispositivos à Lei Complementar  no101, de 4 de maio de 2000, que estabelece normas de finanças públicas voltadas para a responsabilidade na gestão fiscal e dá outras providências, a fim de determinar a disponibilização, em tempo real, de informações pormenorizadas sobre a execução orçamentária e financeira da União, dos Estados, do Distrito Federal e dos Municípios. Já a Lei 11.527/2011, regulamenta o direito á informação garantida pela constituição Federal, obrigando os órgãos públicos a considerar a publicidade como regra e o sigilo como exceção, a fim de facilitar e agilizar o acesso por qualquer pessoa as informações, com objetivo de desenvolver a transparência e o controle social na administração pública.

                As diretrizes deste Portal da Transparência são:

                a) Fácil Acesso;

                b) Linguagem simplificada;

                c) Disponibilidade de informações em formatos Abertos e Não proprietários;

                d) Navegação descomplicada;

                e) Tempestividade dos dados;

                f) Cumprimento social.'

                UPDATE  PTConf
                SET     DesLegi =
                'Lei Complementar nº 101, de 04 de Maio de 2000 - Estabelece normas de finanças públicas voltadas para a responsabilidade na gestão fiscal.
                [link]http://www.planalto.gov.br/ccivil_03/leis/LCP/Lcp101.htm[fim link]

                Lei Complementar nº 131, de 27 de Maio de 2009 - Determina a disponibilização, em tempo real, de informações pormenorizadas sobre a execução orçamentária e financeira.
                [link]http://www.planalto.gov.br/ccivil_03/leis/LCP/Lcp131.htm[fim link]

                Decreto Federal nº 7.185, de 27 de Maio de 2010 – Estabelece que os direitos e garantias individuais constitucionalmente estabelecidos, o SISTEMA deverá gerar, para disponibilização em meio eletrônico que possibilite amplo acesso público, pelo menos, as seguintes informações relativas aos atos praticados pelas unidades gestoras no decorrer da execução orçamentária e financeira.
                [link]http://www.planalto.gov.br/ccivil_03/_ato2007-2010/2010/decreto/d7185.htm[fim link]

                Lei Federal nº 12.527, de 18 de novembro de 2011- Dispõe sobre os procedimentos a serem obervados pela União, Estados, Distrito Federal e Municípios, com o fim de garantir o acesso a informação.
                [link]http://www.planalto.gov.br/ccivil_03/_ato2011-2014/2011/lei/l12527.htm[fim link]

                A Constituição da República Federativa do Brasil de 1988, colocou o direito de acesso a informações públicas no rol de direitos fundamentais do indivíduo. De início, já no Título I - Dos Direitos e Garantias Fundamentais, Capítulo I – Dos Direitos e Deveres Individuais e Coletivos.
                [link]http://www.planalto.gov.br/ccivil_03/Constituicao/Constituicao.htm[fim link]

                Lei Federal nº 8.666 de 21 de junho de 1993 - Regulamenta o art. 37, inciso XXI, da Constituição Federal, institui normas para licitações e contratos da Administração Pública e dá outras providências.
                [link]http://www.planalto.gov.br/ccivil_03/Leis/L8666cons.htm[fim link]'";
            }
        }
    }
}
