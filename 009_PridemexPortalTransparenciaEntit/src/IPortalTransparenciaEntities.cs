/*
 * Declares seven Entity Framework DbSet properties, one per entity type, that a data context
 * implementing it must expose for querying and saving those entities.
 */
using Pridemex.PortalTransparencia.Entities;
using System.Data.Entity;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Interface de contexto de dados
    /// </summary>
    public interface IPortalTransparenciaEntities
    {
        DbSet<Log> Log { get; set; }
        DbSet<Periodo> Periodo { get; set; }
        DbSet<PTArquivo> Arquivo { get; set; }
        DbSet<Configuracao> Configuracao { get; set; }
        DbSet<Servidor> Servidor { get; set; }
        DbSet<BancoDados> BancoDados { get; set; }
        DbSet<Parametro> Parametros { get; set; }
    }
}
