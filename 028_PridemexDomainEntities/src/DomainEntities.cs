/*
 * Entity Framework context exposing one DbSet per entity type the domain persists, from banks and
 * branches through documents, people, users, permissions, configuration rows, report headers and
 * special dates. Construction turns off EF database initialization. Model building then registers
 * the hand-written Pessoa mapping and hands over to BaseDbContext, while the other entities are
 * mapped from their Table, Column and ForeignKey attributes.
 */
using System.Data.Entity;
using Pridemex.Domain.Entities.Context;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Entities
{
    public class DomainEntities : BaseDbContext, IDomainEntities
    {
        public DomainEntities() : base("")
        {
            // A null initializer stops EF from creating, dropping or checking the schema, so the
            // tables must already exist and match these classes, or queries fail at run time.
            Database.SetInitializer<DomainEntities>(null);
        }

        #region Dbsets

        public DbSet<Banco> Bancos { get; set; }
        public DbSet<Agencia> Agencias { get; set; }

        public DbSet<Documento> Documentos { get; set; }
        public DbSet<DocumentoAtributo> DocumentoAtributos { get; set; }
        public DbSet<DocumentoAtributoValor> DocumentoAtributoValores { get; set; }

        public DbSet<Bairro> Bairros { get; set; }
        public DbSet<Cep> Ceps { get; set; }
        public DbSet<Municipio> Municipios { get; set; }
        public DbSet<Pais> Paises { get; set; }
        public DbSet<Logradouro> Logradouros { get; set; }
        public DbSet<LogradouroTipo> LogradouroTipos { get; set; }

        public DbSet<Etnia> Etnias { get; set; }
        public DbSet<Pessoa> Pessoas { get; set; }
        public DbSet<PessoaFisica> PessoasFisicas { get; set; }
        public DbSet<PessoaFisicaDado> PessoasFisicaDados { get; set; }
        public DbSet<PessoaJuridica> PessoasJuridicas { get; set; }
        public DbSet<PessoaJuridicaDado> PessoasJuridicaDados { get; set; }
        public DbSet<PessoaEspecial> PessoasEspeciais { get; set; }

        public DbSet<AuthToken> AuthTokens { get; set; }
        /// <summary>
        /// Usuarios through UsuarioDbConfigs are also exposed by UsuarioEntities. Their mappings
        /// come from attributes on the shared classes, so a change to those classes affects both
        /// contexts.
        /// </summary>
        public DbSet<Usuario> Usuarios { get; set; }
        public DbSet<Regra> Regras { get; set; }
        public DbSet<GrupoUsuario> GrupoUsuarios { get; set; }
        public DbSet<GrupoUsuarioRegra> GrupoUsuarioRegras { get; set; }
        public DbSet<UsuarioGrupo> UsuarioGrupos { get; set; }
        public DbSet<UsuarioRegra> UsuarioRegras { get; set; }
        public DbSet<UsuarioSenha> UsuarioSenhas { get; set; }
        public DbSet<Tela> Telas { get; set; }

        public DbSet<UsuarioDbConfig> UsuarioDbConfigs { get; set; }

        public DbSet<EmailDbConfig> EmaiilDbConfigs { get; set; }

        public DbSet<Sistema> Sistemas { get; set; }

        public DbSet<Instituicao> Instituicoes { get; set; }

        public DbSet<CabecalhoRelatorio> CabecalhosRelatorio { get; set; }

        public DbSet<DataEspecial> DatasEspeciais { get; set; }

        public DbSet<Configuration> Configurations { get; set; }

        #endregion

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // model config
            // manual ef config (fluent api)
            var pessoaConfig = new PessoaConfiguration();
            // Fluent rules registered here take precedence over data-annotation attributes on
            // Pessoa where the two disagree.
            modelBuilder.Configurations.Add(pessoaConfig);

            // The base call comes after the Pessoa registration, so BaseDbContext runs its own
            // model setup with that mapping already added.
            base.OnModelCreating(modelBuilder);
        }
    }
}
