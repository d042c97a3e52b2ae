-- Older portal (036): schema of its own database (connection string sqlTrans; SQL Server, T-SQL) and the
-- plainest seed a first start needs. Tables and columns as the page code uses them (TRANS* tables).
-- Re-runnable: each table is created only when missing and each seed row is added only to an empty table.
-- Seed: the client record (TransBanco: fiscal years 2025-2026, the years of the sql2025/sql2026 connection
-- strings in 036's Web.config), the permission switches (both on) and one administrator, login
-- "cecamportal", password "admin" (stored as FormsAuthentication's SHA1 hex, as Admin/Login compares it).
-- stubs/SqlServer/setup.sh runs it through the SQL Server stand-in into the database PortalTransparenciaTrans.

IF OBJECT_ID(N'TRANSUsuario') IS NULL
CREATE TABLE [dbo].[TRANSUsuario] (
    [id_Usuario] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [nm_Usuario] varchar(200) NOT NULL,
    [pw_Senha] varchar(200) NOT NULL,
    [cd_Sr] varchar(10) NULL
)
GO
IF OBJECT_ID(N'TRANSpermissao') IS NULL
CREATE TABLE [dbo].[TRANSpermissao] (
    [id_permissao] int NOT NULL PRIMARY KEY,
    [cd_Permissao] bit NOT NULL,
    [cd_PermissaoNotaEmpenho] bit NOT NULL
)
GO
IF OBJECT_ID(N'TransBanco') IS NULL
CREATE TABLE [dbo].[TransBanco] (
    [id_Banco] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [nr_AnoInicial] int NOT NULL,
    [nr_AnoFinal] int NOT NULL,
    [nm_Cliente] varchar(200) NULL
)
GO
IF OBJECT_ID(N'TRANSDocumentoTipo') IS NULL
CREATE TABLE [dbo].[TRANSDocumentoTipo] (
    [id_DocumentoTipo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ds_DocumentoTipo] varchar(200) NOT NULL,
    [cd_Sr] varchar(10) NULL
)
GO
IF OBJECT_ID(N'TRANSDocumento') IS NULL
CREATE TABLE [dbo].[TRANSDocumento] (
    [id_Documento] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [id_DocumentoTipo] int NOT NULL,
    [nm_Documento] varchar(200) NULL,
    [im_Documento] varchar(260) NULL,
    [dt_Documento] date NOT NULL,
    [cd_Sr] varchar(10) NULL
)
GO
IF NOT EXISTS (SELECT 1 FROM TransBanco)
INSERT INTO TransBanco (nr_AnoInicial, nr_AnoFinal, nm_Cliente) VALUES (2025, 2026, 'Prefeitura Municipal')
GO
IF NOT EXISTS (SELECT 1 FROM TRANSpermissao)
INSERT INTO TRANSpermissao (id_permissao, cd_Permissao, cd_PermissaoNotaEmpenho) VALUES (1, 1, 1)
GO
IF NOT EXISTS (SELECT 1 FROM TRANSUsuario)
INSERT INTO TRANSUsuario (nm_Usuario, pw_Senha, cd_Sr) VALUES ('cecamportal', 'D033E22AE348AEB5660FC2140AEC35850C4DA997', '0')
GO
