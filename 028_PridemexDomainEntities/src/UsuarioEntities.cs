/*
 * A narrower Entity Framework context limited to the user, group, rule, password, screen and user
 * database-setting sets that DomainEntities also exposes.
 */
using System.Data.Common;
using System.Data.Entity;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Entities
{
    public class UsuarioEntities : BaseDbContext, IUsuarioEntities
    {
        public UsuarioEntities()
            : base("")
        {
            Database.SetInitializer<UsuarioEntities>(null);
        }

        /// <summary>
        /// This overload accepts a DbConnection the caller supplies instead of going through the
        /// name-based base constructor. Both constructors disable initialization, so EF never
        /// touches the schema whichever one is used.
        /// </summary>
        public UsuarioEntities(DbConnection connection)
            : base(connection)
        {
            Database.SetInitializer<UsuarioEntities>(null);
        }

        #region Dbsets

        public DbSet<Usuario> Usuarios { get; set; }
        public DbSet<Regra> Regras { get; set; }
        public DbSet<GrupoUsuario> GrupoUsuarios { get; set; }
        public DbSet<GrupoUsuarioRegra> GrupoUsuarioRegras { get; set; }
        public DbSet<UsuarioGrupo> UsuarioGrupos { get; set; }
        public DbSet<UsuarioRegra> UsuarioRegras { get; set; }
        public DbSet<UsuarioSenha> UsuarioSenhas { get; set; }
        public DbSet<Tela> Telas { get; set; }
        public DbSet<UsuarioDbConfig> UsuarioDbConfigs { get; set; }

        #endregion
    }
}
