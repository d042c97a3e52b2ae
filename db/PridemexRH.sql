-- PRIDEMEX - RH (018, the employee self-service site): its own database (SQL Server, T-SQL) and the plainest seed a
-- first start needs. Columns as 014's table classes (asp/Trans, Pridemex/RHWeb/DAO/Trans) read and write them.
-- Seed: the ADMIN row the login page requires, with the default password ADMINRH as 014's
-- Encrypt.EncryptSenhaDB stores it ('!&<(:1*'), and the PARAMETROS row (client code 7 as in the site's
-- Web.config "Pridemex", 12 months of payslips).
-- Re-runnable: tables are created only when missing, seed rows only when absent.
-- stubs/SqlServer/setup.sh runs it through the SQL Server stand-in into the database PridemexRH.

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'CADUSUARIOS')
CREATE TABLE [dbo].[CADUSUARIOS] (
    [ID_CODIGO] varchar(10) NOT NULL,
    [DC_CPF] varchar(15) NULL,
    [DC_LOGIN] varchar(50) NOT NULL,
    [DC_SENHA] varchar(40) NULL,
    [DC_NOMECOMPLETO] varchar(40) NULL,
    [DT_DATANASC] datetime NULL,
    [DC_EMAIL] varchar(80) NULL,
    CONSTRAINT [PK_CADUSUARIOS] PRIMARY KEY CLUSTERED ([ID_CODIGO] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PARAMETROS')
CREATE TABLE [dbo].[PARAMETROS] (
    [cd_pridemex] smallint NULL,
    [nr_qtd_meses] int NULL
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'RegistroFerias')
CREATE TABLE [dbo].[RegistroFerias] (
    [id_RegistroFerias] int NOT NULL,
    [dt_PeriodoDe] datetime NULL,
    [dt_PeriodoAte] datetime NULL,
    [qtd_MaxDias] int NULL,
    [qtd_DiasConcedidos] int NULL,
    [qtd_SaldoDias] int NULL,
    [qtd_Ausencias] int NULL,
    [id_Matricula] int NULL,
    [ds_Observacao] varchar(200) NULL,
    [cd_Situacao] int NOT NULL DEFAULT 0,
    CONSTRAINT [PK_RegistroFerias] PRIMARY KEY CLUSTERED ([id_RegistroFerias] ASC)
)
GO

IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'SolicitacaoFerias')
CREATE TABLE [dbo].[SolicitacaoFerias] (
    [id_SolicitacaoFerias] [int] IDENTITY(1,1) NOT NULL,
    [id_RegistroFerias] int NULL,
    [dt_PeriodoSolicitadoDe] datetime NULL,
    [dt_PeriodoSolicitadoAte] datetime NULL,
    [fl_AprovadoRH] bit NULL,
    [fl_AprovadoGestor] bit NULL,
    [ds_MotivoReprovacaoRH] varchar(200) NULL,
    [ds_MotivoReprovacaoGestor] varchar(200) NULL,
    [nm_Funcionario] varchar(200) NULL,
    CONSTRAINT [PK_SolicitacaoFerias] PRIMARY KEY CLUSTERED ([id_SolicitacaoFerias] ASC)
)
GO

IF NOT EXISTS (SELECT 1 FROM CADUSUARIOS WHERE DC_LOGIN = 'ADMIN')
    INSERT [dbo].[CADUSUARIOS] ([ID_CODIGO], [DC_CPF], [DC_LOGIN], [DC_SENHA], [DC_NOMECOMPLETO], [DT_DATANASC], [DC_EMAIL]) VALUES ('0', '', 'ADMIN', '!&<(:1*', 'ADMINISTRADOR', '1900-01-01', '')
GO

IF NOT EXISTS (SELECT 1 FROM PARAMETROS)
    INSERT [dbo].[PARAMETROS] ([cd_pridemex], [nr_qtd_meses]) VALUES (7, 12)
GO
