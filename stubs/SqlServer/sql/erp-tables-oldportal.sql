-- Stand-in for SQL Server (TDS server handing statements to PostgreSQL): the accounting tables the older
-- portal (036) reads that sql/erp-tables.sql lacks, created EMPTY in every ERP database by setup.sh after it.
-- Columns as 036's pages use them (resultadoDespesa, resultadoReceita: CONTEntidades; getVinculo reads the
-- entity code of a commitment's resource link from CONTVINCULOS); tests insert the rows they need.
IF OBJECT_ID(N'CONTENTIDADES') IS NULL
CREATE TABLE [dbo].[CONTEntidades] (
    [cd_Entidade] int NULL,
    [nm_Entidade] varchar(255) NULL,
    [fl_EntidadePrincipal] int NULL
)
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'CONTVINCULOS' AND COLUMN_NAME = 'CD_ENTIDADE')
ALTER TABLE [dbo].[CONTVINCULOS] ADD [CD_ENTIDADE] int NULL
GO
