-- Portal da Transparência: schema of the product's own database (SQL Server, T-SQL) and the plainest seed a
-- start needs. Tables: every table the EF6 model maps - CC* domain tables (028 Pridemex.Domain.Entities,
-- DomainEntities; CCPess holds all person kinds, told apart by id_PessoaTipo) and PT* portal tables
-- (009 Pridemex.PortalTransparencia.Entities), columns from the entities' [Table]/[Column] attributes and
-- EF6's SQL Server type conventions (string -> nvarchar(max), decimal -> decimal(18,4), enum -> int,
-- int key "Id" -> IDENTITY). PTConf also carries CodVers, the version marker ServidorRepository.AtualizarVersao reads.
--
-- Re-runnable: each table is created only when missing and each seed block runs only on an empty table (the
-- accounting databases of a new fiscal year are added to PTBancDado when missing).
-- The seed leaves PTConf.CodVers = '1.0', so the one-time data migration in AtualizarVersao (which rewrites
-- CCSist and inserts PTPara rows) does not run again on top of it; its guarded CREATE/ALTER steps do run.
-- Run it with any SQL Server client (GO separates batches); stubs/SqlServer/setup.sh runs it through the
-- SQL Server stand-in into the portal database.

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCAgen')
CREATE TABLE [dbo].[CCAgen] (
    [IdAgen] [int] IDENTITY(1,1) NOT NULL,
    [IdBanc] int NOT NULL,
    [NumAgen] nvarchar(20) NULL,
    [NomAgen] nvarchar(max) NULL,
    [IsExcl] bit NOT NULL,
    CONSTRAINT [PK_CCAgen] PRIMARY KEY CLUSTERED ([IdAgen] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCAuthToke')
CREATE TABLE [dbo].[CCAuthToke] (
    [IdAuthToke] [int] IDENTITY(1,1) NOT NULL,
    [DesToke] nvarchar(max) NULL,
    [NomUsea] nvarchar(max) NULL,
    [CodSist] nvarchar(max) NULL,
    [DatExpi] datetime NOT NULL,
    CONSTRAINT [PK_CCAuthToke] PRIMARY KEY CLUSTERED ([IdAuthToke] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCBair')
CREATE TABLE [dbo].[CCBair] (
    [IdBair] [int] IDENTITY(1,1) NOT NULL,
    [IdMuni] int NOT NULL,
    [CodBair] int NULL,
    [Nome] nvarchar(max) NULL,
    CONSTRAINT [PK_CCBair] PRIMARY KEY CLUSTERED ([IdBair] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCBanc')
CREATE TABLE [dbo].[CCBanc] (
    [IdBanc] [int] IDENTITY(1,1) NOT NULL,
    [CodBanc] nvarchar(5) NULL,
    [NomBanc] nvarchar(max) NULL,
    [IsExcl] bit NOT NULL,
    CONSTRAINT [PK_CCBanc] PRIMARY KEY CLUSTERED ([IdBanc] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCCabeRela')
CREATE TABLE [dbo].[CCCabeRela] (
    [IdCabeRela] [int] IDENTITY(1,1) NOT NULL,
    [IdSist] int NOT NULL,
    [ValCamp1] nvarchar(max) NULL,
    [ValCamp2] nvarchar(max) NULL,
    [ValCamp3] nvarchar(max) NULL,
    [IsExibUsua] bit NOT NULL,
    CONSTRAINT [PK_CCCabeRela] PRIMARY KEY CLUSTERED ([IdCabeRela] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCCep')
CREATE TABLE [dbo].[CCCep] (
    [IdCep] [int] IDENTITY(1,1) NOT NULL,
    [IdBair] int NULL,
    [NomLogr] nvarchar(max) NULL,
    [NumCep] nvarchar(10) NULL,
    [IdLogrTipo] int NULL,
    CONSTRAINT [PK_CCCep] PRIMARY KEY CLUSTERED ([IdCep] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCConf')
CREATE TABLE [dbo].[CCConf] (
    [IdConf] [int] IDENTITY(1,1) NOT NULL,
    [CodConf] nvarchar(max) NULL,
    [DesEmaiAdmi] nvarchar(max) NULL,
    [DesEmaiSite] nvarchar(max) NULL,
    [DesEmaiSupo] nvarchar(max) NULL,
    [DesAppUrl] nvarchar(max) NULL,
    CONSTRAINT [PK_CCConf] PRIMARY KEY CLUSTERED ([IdConf] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCContPess')
CREATE TABLE [dbo].[CCContPess] (
    [IdContPess] [int] IDENTITY(1,1) NOT NULL,
    [IdTipo] int NOT NULL,
    [IdPess] int NOT NULL,
    [NomCate] nvarchar(max) NULL,
    [DesComp] nvarchar(max) NULL,
    [ValContPess] nvarchar(max) NULL,
    [IsExcl] bit NOT NULL,
    CONSTRAINT [PK_CCContPess] PRIMARY KEY CLUSTERED ([IdContPess] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCDataEspe')
CREATE TABLE [dbo].[CCDataEspe] (
    [IdDataEspe] [int] IDENTITY(1,1) NOT NULL,
    [DatEspeInic] datetime NOT NULL,
    [DatEspeFim] datetime NULL,
    [NomDataEspe] nvarchar(max) NULL,
    [DesDataEspe] nvarchar(max) NULL,
    [IdTipoData] int NOT NULL,
    CONSTRAINT [PK_CCDataEspe] PRIMARY KEY CLUSTERED ([IdDataEspe] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCDocu')
CREATE TABLE [dbo].[CCDocu] (
    [IdDocu] [int] IDENTITY(1,1) NOT NULL,
    [IdTipo] int NOT NULL,
    [IdPess] int NOT NULL,
    [IsExcl] bit NOT NULL,
    CONSTRAINT [PK_CCDocu] PRIMARY KEY CLUSTERED ([IdDocu] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCDocuAtri')
CREATE TABLE [dbo].[CCDocuAtri] (
    [IdDocuAtri] [int] IDENTITY(1,1) NOT NULL,
    [IdDocuTipo] int NOT NULL,
    [NomDocuAtri] nvarchar(max) NULL,
    CONSTRAINT [PK_CCDocuAtri] PRIMARY KEY CLUSTERED ([IdDocuAtri] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCDocuAtriValo')
CREATE TABLE [dbo].[CCDocuAtriValo] (
    [IdDocuAtriValo] [int] IDENTITY(1,1) NOT NULL,
    [IdDocu] int NOT NULL,
    [IdDocuAtri] int NOT NULL,
    [ValDocu] nvarchar(max) NULL,
    CONSTRAINT [PK_CCDocuAtriValo] PRIMARY KEY CLUSTERED ([IdDocuAtriValo] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCEmaiConf')
CREATE TABLE [dbo].[CCEmaiConf] (
    [IdEmaiConf] [int] IDENTITY(1,1) NOT NULL,
    [CodEmaiConf] nvarchar(max) NULL,
    [NomServSmtp] nvarchar(max) NULL,
    [NumPortSmtp] int NOT NULL,
    [NomUsuaEmai] nvarchar(max) NULL,
    [SenUsuaEmai] nvarchar(max) NULL,
    CONSTRAINT [PK_CCEmaiConf] PRIMARY KEY CLUSTERED ([IdEmaiConf] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCEtni')
CREATE TABLE [dbo].[CCEtni] (
    [IdEtni] [int] IDENTITY(1,1) NOT NULL,
    [CodEtni] int NOT NULL,
    [DesEtni] nvarchar(max) NULL,
    [SigEtni] nvarchar(max) NULL,
    CONSTRAINT [PK_CCEtni] PRIMARY KEY CLUSTERED ([IdEtni] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCGrupUsua')
CREATE TABLE [dbo].[CCGrupUsua] (
    [IdGrupUsua] [int] IDENTITY(1,1) NOT NULL,
    [NomGrupUsua] nvarchar(max) NULL,
    [DesGrupUsua] nvarchar(max) NULL,
    [IsAtiv] bit NOT NULL,
    [IsExcl] bit NOT NULL,
    [IsAdmi] bit NOT NULL,
    [DesEmai] nvarchar(max) NULL,
    CONSTRAINT [PK_CCGrupUsua] PRIMARY KEY CLUSTERED ([IdGrupUsua] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCGrupUsuaRegr')
CREATE TABLE [dbo].[CCGrupUsuaRegr] (
    [IdGrupUsuaRegr] [int] IDENTITY(1,1) NOT NULL,
    [IdGrupUsua] int NOT NULL,
    [IdRegr] int NOT NULL,
    CONSTRAINT [PK_CCGrupUsuaRegr] PRIMARY KEY CLUSTERED ([IdGrupUsuaRegr] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCInst')
CREATE TABLE [dbo].[CCInst] (
    [IdInst] [int] IDENTITY(1,1) NOT NULL,
    [NumCnpjInst] nvarchar(max) NULL,
    [DesRazaSoci] nvarchar(max) NULL,
    [NomFant] nvarchar(max) NULL,
    [NumCpfResp] nvarchar(max) NULL,
    [NomResp] nvarchar(max) NULL,
    [NumTele] nvarchar(max) NULL,
    [NumCnae] nvarchar(max) NULL,
    [IdNatuJuriTipo] int NOT NULL,
    [UrlLogo] nvarchar(max) NULL,
    [IsExcl] bit NOT NULL,
    [NumEnde] nvarchar(max) NULL,
    [DesComp] nvarchar(max) NULL,
    [NomLogr] nvarchar(max) NULL,
    [NumCep] nvarchar(max) NULL,
    [NomMuni] nvarchar(max) NULL,
    [CodMuni] nvarchar(max) NULL,
    [IdEsta] int NOT NULL,
    [NomBair] nvarchar(max) NULL,
    CONSTRAINT [PK_CCInst] PRIMARY KEY CLUSTERED ([IdInst] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCLogr')
CREATE TABLE [dbo].[CCLogr] (
    [IdLogr] [int] IDENTITY(1,1) NOT NULL,
    [NomLogr] nvarchar(max) NULL,
    [IdCep] int NOT NULL,
    [IdLogrTipo] int NULL,
    CONSTRAINT [PK_CCLogr] PRIMARY KEY CLUSTERED ([IdLogr] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCLogrTipo')
CREATE TABLE [dbo].[CCLogrTipo] (
    [IdLogrTipo] [int] IDENTITY(1,1) NOT NULL,
    [NomLogrTipo] nvarchar(max) NULL,
    [CodDne] nvarchar(max) NULL,
    CONSTRAINT [PK_CCLogrTipo] PRIMARY KEY CLUSTERED ([IdLogrTipo] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCMuni')
CREATE TABLE [dbo].[CCMuni] (
    [IdMuni] [int] IDENTITY(1,1) NOT NULL,
    [IdEsta] int NOT NULL,
    [CodMuni] int NOT NULL,
    [CodSiaf] int NULL,
    [NomMuni] nvarchar(max) NULL,
    CONSTRAINT [PK_CCMuni] PRIMARY KEY CLUSTERED ([IdMuni] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCPais')
CREATE TABLE [dbo].[CCPais] (
    [IdPais] [int] IDENTITY(1,1) NOT NULL,
    [SigPais] nvarchar(max) NULL,
    [CodPais] nvarchar(max) NULL,
    [NomPais] nvarchar(max) NULL,
    [CodNaci] nvarchar(max) NULL,
    CONSTRAINT [PK_CCPais] PRIMARY KEY CLUSTERED ([IdPais] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCPess')
CREATE TABLE [dbo].[CCPess] (
    [IdPess] [int] IDENTITY(1,1) NOT NULL,
    [NomPess] nvarchar(max) NULL,
    [NumIden] nvarchar(20) NULL,
    [DatNasc] datetime NULL,
    [IsExcl] bit NOT NULL,
    [NomFant] nvarchar(max) NULL,
    [id_PessoaTipo] int NOT NULL,
    CONSTRAINT [PK_CCPess] PRIMARY KEY CLUSTERED ([IdPess] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCPessFisiDado')
CREATE TABLE [dbo].[CCPessFisiDado] (
    [IdPessFisiDado] [int] IDENTITY(1,1) NOT NULL,
    [IdPess] int NOT NULL,
    [IdEtni] int NULL,
    [IdNatu] int NULL,
    [IdNaci] int NULL,
    [NomMae] nvarchar(max) NULL,
    [NomPai] nvarchar(max) NULL,
    [TipSexo] int NOT NULL,
    [IdEstaCivi] int NOT NULL,
    [IdRacaCor] int NOT NULL,
    [IdGrauEscoTipo] int NOT NULL,
    [IdTipoSang] int NOT NULL,
    CONSTRAINT [PK_CCPessFisiDado] PRIMARY KEY CLUSTERED ([IdPessFisiDado] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCPessJuriDado')
CREATE TABLE [dbo].[CCPessJuriDado] (
    [IdPessJuriDado] [int] IDENTITY(1,1) NOT NULL,
    [IdPess] int NOT NULL,
    [NomResp] nvarchar(max) NULL,
    [NomFant] nvarchar(max) NULL,
    CONSTRAINT [PK_CCPessJuriDado] PRIMARY KEY CLUSTERED ([IdPessJuriDado] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCRegr')
CREATE TABLE [dbo].[CCRegr] (
    [IdRegr] [int] IDENTITY(1,1) NOT NULL,
    [NomRegr] nvarchar(max) NULL,
    [DesLege] nvarchar(max) NULL,
    [IdSist] int NOT NULL,
    [IdPai] int NULL,
    [IsAtiv] bit NOT NULL,
    CONSTRAINT [PK_CCRegr] PRIMARY KEY CLUSTERED ([IdRegr] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCSist')
CREATE TABLE [dbo].[CCSist] (
    [IdSist] [int] IDENTITY(1,1) NOT NULL,
    [CodSist] nvarchar(max) NULL,
    [SigPara] nvarchar(max) NULL,
    [NomSist] nvarchar(max) NULL,
    [DesSist] nvarchar(max) NULL,
    [UrlIcon] nvarchar(max) NULL,
    CONSTRAINT [PK_CCSist] PRIMARY KEY CLUSTERED ([IdSist] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCTela')
CREATE TABLE [dbo].[CCTela] (
    [IdTela] [int] IDENTITY(1,1) NOT NULL,
    [IdPai] int NULL,
    [IdRegr] int NULL,
    [NomTela] nvarchar(max) NULL,
    [NomTitu] nvarchar(max) NULL,
    [DesTela] nvarchar(max) NULL,
    [DesCami] nvarchar(max) NULL,
    [NumOrde] int NOT NULL,
    [IdSist] int NOT NULL,
    [TipExibOrig] int NOT NULL,
    [TipExibAtua] int NOT NULL,
    [UrlIcon] nvarchar(max) NULL,
    CONSTRAINT [PK_CCTela] PRIMARY KEY CLUSTERED ([IdTela] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCUsua')
CREATE TABLE [dbo].[CCUsua] (
    [IdUsua] [int] IDENTITY(1,1) NOT NULL,
    [NomUsua] nvarchar(max) NULL,
    [NomSobr] nvarchar(max) NULL,
    [NomLogi] nvarchar(max) NULL,
    [SenUsua] nvarchar(max) NULL,
    [DesPerg] nvarchar(max) NULL,
    [DesResp] nvarchar(max) NULL,
    [DesEmai] nvarchar(max) NULL,
    [DesObse] nvarchar(max) NULL,
    [DesChavRecu] nvarchar(max) NULL,
    [IsAtiv] bit NOT NULL,
    [IsBloq] bit NOT NULL,
    [IsVeri] bit NOT NULL,
    [IsAlteSenh] bit NOT NULL,
    [DatCria] datetime NOT NULL,
    [DatBloq] datetime NULL,
    [DatAlteSenh] datetime NULL,
    [DatFalhLogi] datetime NULL,
    [DatUltiLogi] datetime NULL,
    [QtdFalhLogi] int NOT NULL,
    [IsAdmi] bit NOT NULL,
    [ArqFoto] varbinary(max) NULL,
    CONSTRAINT [PK_CCUsua] PRIMARY KEY CLUSTERED ([IdUsua] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCUsuaConf')
CREATE TABLE [dbo].[CCUsuaConf] (
    [IdUsuaConf] [int] IDENTITY(1,1) NOT NULL,
    [CodUsuaConf] nvarchar(max) NULL,
    [IsSomeCadaAdmiUsuaConf] bit NOT NULL,
    [IsRequEmaiUsuaConf] bit NOT NULL,
    [IsHabiHistSenhUsuaConf] bit NOT NULL,
    [QtdHistSenhUsuaConf] int NOT NULL,
    [IsLogiEmaiUsuaConf] bit NOT NULL,
    [ValTamaSenhUsuaConf] int NOT NULL,
    [DesFormSenhUsuaConf] nvarchar(max) NULL,
    [IsPermRecuSenhUsuaConf] bit NOT NULL,
    [IsRequVeriSenhUsuaConf] bit NOT NULL,
    [IsRequPergRespUsuaConf] bit NOT NULL,
    [IsBloqUsuaConf] bit NOT NULL,
    [QtdTentFalhSenhUsuaConf] int NOT NULL,
    [ValTempBloqUsuaConf] int NOT NULL,
    [IsPermReseSenhUsuaConf] bit NOT NULL,
    [QtdReseSenhUsuaConf] int NOT NULL,
    [IsUsuaCust] bit NOT NULL,
    CONSTRAINT [PK_CCUsuaConf] PRIMARY KEY CLUSTERED ([IdUsuaConf] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCUsuaGrup')
CREATE TABLE [dbo].[CCUsuaGrup] (
    [IdUsuaGrup] [int] IDENTITY(1,1) NOT NULL,
    [IdUsua] int NOT NULL,
    [IdGrupUsua] int NOT NULL,
    CONSTRAINT [PK_CCUsuaGrup] PRIMARY KEY CLUSTERED ([IdUsuaGrup] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCUsuaRegr')
CREATE TABLE [dbo].[CCUsuaRegr] (
    [IdUsuaRegr] [int] IDENTITY(1,1) NOT NULL,
    [IdUsua] int NOT NULL,
    [IdRegr] int NOT NULL,
    CONSTRAINT [PK_CCUsuaRegr] PRIMARY KEY CLUSTERED ([IdUsuaRegr] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CCUsuaSenh')
CREATE TABLE [dbo].[CCUsuaSenh] (
    [IdUsuaSenh] [int] IDENTITY(1,1) NOT NULL,
    [SenUsua] nvarchar(max) NULL,
    [DatSenh] datetime NOT NULL,
    [IdUsua] int NOT NULL,
    CONSTRAINT [PK_CCUsuaSenh] PRIMARY KEY CLUSTERED ([IdUsuaSenh] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTArqu')
CREATE TABLE [dbo].[PTArqu] (
    [IdArqu] [int] IDENTITY(1,1) NOT NULL,
    [NomArqu] nvarchar(max) NULL,
    [IdTela] int NULL,
    [IdPai] int NULL,
    [IsDado] bit NOT NULL,
    [ArqDado] varbinary(max) NULL,
    [DesDado] nvarchar(max) NULL,
    [DesResu] nvarchar(max) NULL,
    [NumOrde] int NOT NULL,
    [IsExib] bit NOT NULL,
    CONSTRAINT [PK_PTArqu] PRIMARY KEY CLUSTERED ([IdArqu] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTArquivo')
CREATE TABLE [dbo].[PTArquivo] (
    [Id] [int] IDENTITY(1,1) NOT NULL,
    [IdTipoArquivo] int NOT NULL,
    [DesArquivo] nvarchar(max) NULL,
    [IsExibir] bit NOT NULL,
    CONSTRAINT [PK_PTArquivo] PRIMARY KEY CLUSTERED ([Id] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTArquivoItem')
CREATE TABLE [dbo].[PTArquivoItem] (
    [Id] [int] IDENTITY(1,1) NOT NULL,
    [IdArquivo] int NOT NULL,
    [NomArquivoItem] nvarchar(max) NULL,
    CONSTRAINT [PK_PTArquivoItem] PRIMARY KEY CLUSTERED ([Id] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTBancDado')
CREATE TABLE [dbo].[PTBancDado] (
    [IdBancDado] [int] IDENTITY(1,1) NOT NULL,
    [IdServ] int NOT NULL,
    [NumExer] int NULL,
    [NomBanc] nvarchar(max) NULL,
    CONSTRAINT [PK_PTBancDado] PRIMARY KEY CLUSTERED ([IdBancDado] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTConf')
CREATE TABLE [dbo].[PTConf] (
    [IdConf] [int] IDENTITY(1,1) NOT NULL,
    [IsExibNotaEmpe] bit NOT NULL,
    [IdInstTipo] int NOT NULL,
    [DesApre] nvarchar(max) NULL,
    [DesLegi] nvarchar(max) NULL,
    [CodVers] varchar(max) NULL,
    CONSTRAINT [PK_PTConf] PRIMARY KEY CLUSTERED ([IdConf] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTLog')
CREATE TABLE [dbo].[PTLog] (
    [IdLog] [int] IDENTITY(1,1) NOT NULL,
    [NomUsuario] nvarchar(max) NULL,
    [NomTabela] nvarchar(max) NULL,
    [IdRegistro] int NOT NULL,
    [DesEvento] nvarchar(max) NULL,
    [DatLog] datetime NOT NULL,
    [DesLog] nvarchar(max) NULL,
    CONSTRAINT [PK_PTLog] PRIMARY KEY CLUSTERED ([IdLog] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTPara')
CREATE TABLE [dbo].[PTPara] (
    [IdPara] [int] IDENTITY(1,1) NOT NULL,
    [IdTipoPara] int NOT NULL,
    [ValPara] nvarchar(max) NULL,
    CONSTRAINT [PK_PTPara] PRIMARY KEY CLUSTERED ([IdPara] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTPeriodo')
CREATE TABLE [dbo].[PTPeriodo] (
    [Id] [int] IDENTITY(1,1) NOT NULL,
    [NumAnoInicial] int NOT NULL,
    [NumAnoFinal] int NOT NULL,
    CONSTRAINT [PK_PTPeriodo] PRIMARY KEY CLUSTERED ([Id] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTServ')
CREATE TABLE [dbo].[PTServ] (
    [IdServ] [int] IDENTITY(1,1) NOT NULL,
    [NomServ] nvarchar(max) NULL,
    [IdTipoServ] int NULL,
    [NomUsua] nvarchar(max) NULL,
    [SenUsua] nvarchar(max) NULL,
    CONSTRAINT [PK_PTServ] PRIMARY KEY CLUSTERED ([IdServ] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PTTipoArquivo')
CREATE TABLE [dbo].[PTTipoArquivo] (
    [Id] [int] IDENTITY(1,1) NOT NULL,
    [DesTipoArquivo] nvarchar(max) NULL,
    [IsFixo] bit NOT NULL,
    [IdTela] int NOT NULL,
    [NumOrdem] int NOT NULL,
    CONSTRAINT [PK_PTTipoArquivo] PRIMARY KEY CLUSTERED ([Id] ASC)
)
GO

-- ======================= seed =======================

-- Systems (the same ids and texts AtualizarVersao writes); 23 = PORT, the portal itself.
IF NOT EXISTS (SELECT 1 FROM CCSist)
BEGIN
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
    SET IDENTITY_INSERT [dbo].[CCSist] OFF
END
GO

-- The institution shown in the site header.
IF NOT EXISTS (SELECT 1 FROM CCInst)
    INSERT INTO CCInst (NumCnpjInst, DesRazaSoci, NomFant, IdNatuJuriTipo, UrlLogo, IsExcl, NomMuni, IdEsta)
    VALUES (N'00000000000000', N'Prefeitura Municipal', N'Prefeitura Municipal', 1, N'~/UI/img/logo.png', 0, N'Município', 0)
GO

-- Portal configuration: one row (AtualizarVersao updates it without a WHERE clause).
IF NOT EXISTS (SELECT 1 FROM PTConf)
    INSERT INTO PTConf (IsExibNotaEmpe, IdInstTipo, DesApre, DesLegi, CodVers)
    VALUES (1, 1, N'Portal da Transparência: informações sobre as contas públicas do município.',
            N'Lei Complementar nº 131, de 27 de Maio de 2009.' + CHAR(10) + N'[link]http://www.planalto.gov.br/ccivil_03/leis/LCP/Lcp131.htm[fim link]', '1.0')
GO

-- Parameters (EnumTipoParametro): 1 salary display type and 2 payroll system get the values the code's own
-- migration writes ('2', '1' = the "VB" payroll tables); 4 the client's URL starts empty, so the links the pages build
-- start from the page's own address (a value must be an address in the pages' folder, ending with '/'); 6 shows
-- the expense attachments (the screen DespesaExibicao) instead of wfDespesa.aspx, which is not deployed; the
-- others start neutral.
IF NOT EXISTS (SELECT 1 FROM PTPara)
BEGIN
    INSERT INTO PTPara (IdTipoPara, ValPara) VALUES (1, N'2')
    INSERT INTO PTPara (IdTipoPara, ValPara) VALUES (2, N'1')
    INSERT INTO PTPara (IdTipoPara, ValPara) VALUES (3, N'Bem-vindo ao Portal da Transparência')
    INSERT INTO PTPara (IdTipoPara, ValPara) VALUES (4, N'')
    INSERT INTO PTPara (IdTipoPara, ValPara) VALUES (5, N'N')
    INSERT INTO PTPara (IdTipoPara, ValPara) VALUES (6, N'S')
    INSERT INTO PTPara (IdTipoPara, ValPara) VALUES (7, N'N')
    INSERT INTO PTPara (IdTipoPara, ValPara) VALUES (8, N'N')
END
GO

-- ERP database servers (EnumTipoServidor 1 Contabilidade, 2 Folha, 3 Compras), all on this machine (the
-- SQL Server stand-in), and their databases: accounting has one per fiscal year (this year and the last)
-- plus the NumExer NULL one; payroll and purchasing have one each. setup.sh creates the same databases.
IF NOT EXISTS (SELECT 1 FROM PTServ)
BEGIN
    SET IDENTITY_INSERT [dbo].[PTServ] ON
    INSERT INTO PTServ (IdServ, NomServ, IdTipoServ, NomUsua, SenUsua) VALUES (1, '127.0.0.1', 1, 'sa', 'standin')
    INSERT INTO PTServ (IdServ, NomServ, IdTipoServ, NomUsua, SenUsua) VALUES (2, '127.0.0.1', 2, 'sa', 'standin')
    INSERT INTO PTServ (IdServ, NomServ, IdTipoServ, NomUsua, SenUsua) VALUES (3, '127.0.0.1', 3, 'sa', 'standin')
    SET IDENTITY_INSERT [dbo].[PTServ] OFF
END
GO
IF NOT EXISTS (SELECT 1 FROM PTBancDado)
BEGIN
    DECLARE @ano INT
    SET @ano = YEAR(GETDATE())
    INSERT INTO PTBancDado (IdServ, NumExer, NomBanc) VALUES (1, NULL, 'Contabilidade')
    INSERT INTO PTBancDado (IdServ, NumExer, NomBanc) VALUES (1, @ano - 1, 'Contabilidade' + CAST(@ano - 1 AS VARCHAR))
    INSERT INTO PTBancDado (IdServ, NumExer, NomBanc) VALUES (1, @ano, 'Contabilidade' + CAST(@ano AS VARCHAR))
    INSERT INTO PTBancDado (IdServ, NumExer, NomBanc) VALUES (2, NULL, 'Folha')
    INSERT INTO PTBancDado (IdServ, NumExer, NomBanc) VALUES (3, NULL, 'Compras')
END
GO
-- A database seeded in an earlier year gets the accounting databases of this year and the last when the script
-- runs again (setup.sh creates those databases every time).
DECLARE @ano INT
DECLARE @serv INT
SET @ano = YEAR(GETDATE())
SELECT @serv = MIN(IdServ) FROM PTServ WHERE IdTipoServ = 1
IF @serv IS NOT NULL AND NOT EXISTS (SELECT 1 FROM PTBancDado WHERE IdServ = @serv AND NumExer = @ano - 1)
    INSERT INTO PTBancDado (IdServ, NumExer, NomBanc) VALUES (@serv, @ano - 1, 'Contabilidade' + CAST(@ano - 1 AS VARCHAR))
IF @serv IS NOT NULL AND NOT EXISTS (SELECT 1 FROM PTBancDado WHERE IdServ = @serv AND NumExer = @ano)
    INSERT INTO PTBancDado (IdServ, NumExer, NomBanc) VALUES (@serv, @ano, 'Contabilidade' + CAST(@ano AS VARCHAR))
GO

-- Portal screens (system 23 PORT): each page of the program a user opens, with its deployed path (scripts/portal-site.sh);
-- '' for a group (wfPesquisa skips those). The ids give the order SQL Server hands the table back in (its clustered
-- key): TelaHelper.ListarMenuConsultas skips the screens before the one named "Consultas" and keeps those after it,
-- so the public pages and "Manutenção" come first, then "Consultas" and its query screens. PTArqu.IdTela holds
-- EnumTela values, not these ids. A [Permit] page is refused to a visitor only when its path is here.
-- TipExibOrig/TipExibAtua: EnumTipoAcesso 0 everyone, 1 signed in, 3 administrator, 5 none. wfParametro shows one
-- screen of each pair Receita/ReceitaExibicao and Despesa/DespesaExibicao after AnexoReceita/AnexoDespesa (there is no
-- wfDespesa.aspx in this repository); the other *Exibicao views (the same documents as a tree) start hidden.
IF NOT EXISTS (SELECT 1 FROM CCTela WHERE IdSist = 23)
BEGIN
    SET IDENTITY_INSERT [dbo].[CCTela] ON
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (1, NULL, N'Apresentacao', N'Apresentação', N'Apresentação do portal', N'~/Pages/wfApresentacao.aspx', 1, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (2, NULL, N'Legislacao', N'Legislação', N'Legislação', N'~/Pages/wfLegislacao.aspx', 2, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (3, NULL, N'Glossario', N'Glossário', N'Glossário', N'~/Pages/wfGlossario.aspx', 4, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (4, NULL, N'Manutenção', N'Manutenção', N'Manutenção do portal', N'', 5, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (5, 4, N'Configuracao', N'Configuração', N'Configuração do portal', N'~/Pages/wfConfiguracao.aspx', 1, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (6, 4, N'Parametro', N'Parâmetros', N'Parâmetros do portal', N'~/Pages/wfParametro.aspx', 2, 23, 3, 3)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (7, 4, N'Tela', N'Telas', N'Exibição das telas', N'~/Pages/wfTela.aspx', 3, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (8, 4, N'EdicaoTexto', N'Textos', N'Textos do portal', N'~/Pages/wfEdicaoTexto.aspx', 4, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (9, 4, N'ArquivoCadastro', N'Estrutura de Arquivos', N'Estrutura de arquivos por tela', N'~/Pages/wfArquivoCadastro.aspx', 5, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (10, 4, N'ArquivoUpload', N'Envio de Arquivos', N'Envio de arquivos', N'~/Pages/wfArquivoUpload.aspx', 6, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (11, 4, N'ArquivoTransferencia', N'Transferência de Arquivos', N'Transferência de arquivos', N'~/Pages/wfArquivoTransferencia.aspx', 7, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (12, 4, N'TipoArquivo', N'Tipos de Arquivo', N'Tipos de arquivo por tela', N'~/Pages/Arquivo/wfTipoArquivo.aspx', 8, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (13, 4, N'Arquivo', N'Arquivos', N'Arquivos por tipo', N'~/Pages/wfArquivo.aspx', 9, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (14, 4, N'UploadArquivo', N'Itens de Arquivo', N'Envio de itens de arquivo', N'~/Pages/wfUploadArquivo.aspx', 10, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (15, 4, N'Auditoria', N'Auditoria', N'Registro de alterações', N'~/Pages/wfAuditoria.aspx', 11, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (16, 4, N'Instituicao', N'Instituição', N'Dados da instituição', N'~/Shared/Default.aspx', 12, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (17, 4, N'Admin', N'Usuários', N'Cadastro de usuários', N'~/Shared/Identity/Admin/wfAdmin.aspx', 13, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (18, 4, N'AdminWizard', N'Usuário', N'Cadastro de usuário', N'~/Shared/Identity/Admin/wfAdminWizard.aspx', 14, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (19, 4, N'UserGroup', N'Grupos de Usuários', N'Grupos de usuários', N'~/Shared/Identity/wfUserGroup.aspx', 15, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (20, 4, N'Permission', N'Permissões', N'Permissões dos grupos', N'~/Shared/Identity/wfPermission.aspx', 16, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (21, 4, N'Configuration', N'Configuração do Sistema', N'Configuração do sistema', N'~/Shared/Config/wfConfiguration.aspx', 17, 23, 3, 3)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (22, 4, N'UserConfiguration', N'Política de Usuários', N'Política de usuários', N'~/Shared/Config/wfUserConfiguration.aspx', 18, 23, 3, 3)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (23, 4, N'EmailConfiguraion', N'Servidor de E-mail', N'Servidor de e-mail', N'~/Shared/Config/wfEmailConfiguraion.aspx', 19, 23, 3, 3)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (24, 4, N'Feriado', N'Feriados', N'Calendário de feriados', N'~/Shared/Config/wfFeriado.aspx', 20, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (25, 4, N'CadastroFeriado', N'Cadastro de Feriado', N'Cadastro de feriado', N'~/Shared/Config/wfCadastroFeriado.aspx', 21, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (26, 4, N'User', N'Minha Conta', N'Dados do usuário', N'~/Shared/Identity/wfUser.aspx', 22, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (27, 4, N'ChangePassword', N'Alterar Senha', N'Alteração de senha', N'~/Shared/Identity/wfChangePassword.aspx', 23, 23, 1, 1)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (28, NULL, N'Consultas', N'Consultas', N'Consultas', N'', 3, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (29, 28, N'Receita', N'Receitas', N'RECEITA', N'~/Pages/wfReceita.aspx', 1, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (30, 28, N'ReceitaExibicao', N'Receitas', N'RECEITA', N'~/Pages/wfReceitaExibicao.aspx', 1, 23, 0, 5)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (31, 28, N'Despesa', N'Despesas', N'DESPESA', N'~/Pages/wfDespesa.aspx', 2, 23, 0, 5)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (32, 28, N'DespesaExibicao', N'Despesas', N'DESPESA', N'~/Pages/wfDespesaExibicao.aspx', 2, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (33, 28, N'Planejamento', N'Planejamento', N'PLANEJAMENTO', N'~/Pages/wfPlanejamento.aspx', 3, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (34, 28, N'PlanejamentoExibicao', N'Planejamento', N'PLANEJAMENTO', N'~/Pages/wfPlanejamentoExibicao.aspx', 3, 23, 0, 5)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (35, 28, N'PrestacaoContas', N'Prestação de Contas', N'PRESTAÇÃO DE CONTAS', N'~/Pages/wfPrestacaoContas.aspx', 4, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (36, 28, N'PrestacaoContasExibicao', N'Prestação de Contas', N'PRESTAÇÃO DE CONTAS', N'~/Pages/wfPrestacaoContasExibicao.aspx', 4, 23, 0, 5)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (37, 28, N'Licitacoes', N'Licitações', N'LICITAÇÕES E CONTRATOS', N'~/Pages/wfLicitacoesContratos.aspx', 5, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (38, 28, N'LicitacoesExibicao', N'Licitações', N'LICITAÇÕES E CONTRATOS', N'~/Pages/wfLicitacoesContratosExibicao.aspx', 5, 23, 0, 5)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (39, 28, N'Contratos', N'Contratos', N'CONTRATOS', N'~/Pages/wfContratoAnexo.aspx', 5, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (40, 28, N'FolhaPagamento', N'Folha de Pagamento', N'FOLHA DE PAGAMENTO', N'~/Pages/wfFolhaPagamento.aspx', 6, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (41, 28, N'OutrasInformacoes', N'Outras Informações', N'OUTRAS INFORMAÇÕES', N'~/Pages/wfOutrasInformacoes.aspx', 7, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (42, 28, N'OutrasInformacoesExibicao', N'Outras Informações', N'OUTRAS INFORMAÇÕES', N'~/Pages/wfOutrasInformacoesExibicao.aspx', 7, 23, 0, 5)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (43, 28, N'TerceiroSetor', N'Terceiro Setor', N'TERCEIRO SETOR', N'~/Pages/wfTerceiroSetor.aspx', 8, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (44, 28, N'EstruturaAdministrativa', N'Estrutura Administrativa', N'ESTRUTURA ADMINISTRATIVA', N'~/Pages/wfEstruturaAdministrativa.aspx', 9, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (45, 28, N'Precatorios', N'Precatórios', N'PRECATÓRIOS', N'~/Pages/wfPrecatorio.aspx', 10, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (46, 28, N'LegislacaoMunicipal', N'Legislação Municipal', N'LEGISLAÇÃO MUNICIPAL', N'~/Pages/wfLegislacaoMunicial.aspx', 11, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (47, 28, N'RestosAPagar', N'Restos a Pagar', N'RESTOS A PAGAR', N'~/Pages/wfRestosAPagar.aspx', 12, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (48, 28, N'Convenio', N'Convênios', N'CONVÊNIOS', N'~/Pages/wfConvenioAnexo.aspx', 13, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (49, 28, N'DiariaViagemAdiantamento', N'Diárias, Viagens e Adiantamentos', N'DIÁRIAS, VIAGENS E ADIANTAMENTOS', N'~/Pages/wfDiariaViagemAdiantamentoAnexo.aspx', 14, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (50, 40, N'FolhaPagamentoServidor', N'Por Servidor', N'FOLHA DE PAGAMENTO POR SERVIDOR', N'~/Pages/wfFolhaPagamentoServidor.aspx', 1, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (51, 40, N'FolhaPagamentoMatricula', N'Por Matrícula', N'FOLHA DE PAGAMENTO POR MATRÍCULA', N'~/Pages/wfFolhaPagamentoMatricula.aspx', 2, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (52, 40, N'FolhaPagamentoCargoFuncao', N'Por Cargo/Função', N'FOLHA DE PAGAMENTO POR CARGO/FUNÇÃO', N'~/Pages/wfFolhaPagamentoCargoFuncao.aspx', 3, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (53, 40, N'DespesaFolhaPagamento', N'Despesas com Folha de Pagamento', N'DESPESAS COM FOLHA DE PAGAMENTO', N'~/Pages/wfDespesaFolhaPagamento.aspx', 4, 23, 0, 0)
    INSERT INTO CCTela (IdTela, IdPai, NomTela, NomTitu, DesTela, DesCami, NumOrde, IdSist, TipExibOrig, TipExibAtua) VALUES (54, 40, N'DespesaFolhaPagamentoExibicao', N'Despesas com Folha de Pagamento', N'DESPESAS COM FOLHA DE PAGAMENTO', N'~/Pages/DespesaFolhaPagamentoExibicao.aspx', 4, 23, 0, 5)
    SET IDENTITY_INSERT [dbo].[CCTela] OFF
END
GO
