/*
 * Entity Framework context built on DomainEntities for the portal's own tables. It exposes sets
 * for logs, periods, files, configuration, servers, databases and parameters. It also registers
 * TipoArquivo, Arquivo and ArquivoItem with the model without exposing sets for them. The
 * constructor edits the connection string and turns off database initialisation before any query
 * runs.
 */
using System.Data.Entity.ModelConfiguration.Conventions;
using Pridemex.Domain.Entities;
using System.Data.Entity;

namespace Pridemex.PortalTransparencia.Entities
{
    public class PortalTransparenciaEntities : DomainEntities, IPortalTransparenciaEntities
    {
		/// <summary>
		/// Construstor das Entidades do PortalTransparencia
		/// </summary>
		public PortalTransparenciaEntities()
		{
			// Appending Enlist=false stops connections from joining an ambient System.Transactions
			// transaction. This runs on each new context, after the base constructor has set the
			// string.
			this.Database.Connection.ConnectionString += ";Enlist=false";
			// A null initializer stops Entity Framework from creating or migrating the schema, so
			// the tables must already exist.
			Database.SetInitializer<PortalTransparenciaEntities>(null);
		}

	
	    public DbSet<Log> Log { get; set; }
	
	    public DbSet<Periodo> Periodo { get; set; }
	
	    /// <summary>
	    /// The set named Arquivo holds PTArquivo, while the type called Arquivo is registered
	    /// separately in OnModelCreating.
	    /// </summary>
	    public DbSet<PTArquivo> Arquivo { get; set; }
	
	    public DbSet<Configuracao> Configuracao { get; set; }
	
	    public DbSet<Servidor> Servidor { get; set; }
	
	    public DbSet<BancoDados> BancoDados { get; set; }
	
	    public DbSet<Parametro> Parametros { get; set; }


        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Swaps the default decimal mapping of precision 18, scale 2 for precision 18, scale
            // 4, so every decimal property keeps four decimal places instead of two.
            modelBuilder.Conventions.Remove<DecimalPropertyConvention>();
            modelBuilder.Conventions.Add(new DecimalPropertyConvention(18, 4));
            // The file categories are read through repositories only, so they have no set above.
            modelBuilder.Entity<TipoArquivo>();
            modelBuilder.Entity<Arquivo>();
            modelBuilder.Entity<ArquivoItem>();
            // The base configuration runs after the decimal convention swap, so it already sees
            // the 18,4 convention.
            base.OnModelCreating(modelBuilder);
        }
    }
}
