/*
 * Declares the domain's enumerations and contracts. These are the entity-set surface a data
 * context exposes, the person and document shapes, and the user and application settings. Each
 * enumeration declares Indefinido first, so it gets the value 0 and is what an unassigned enum
 * field holds. Members carry a Description text and, on some, a Codigo or Sigla string for display
 * or export. The values are implicit and follow declaration order, so inserting or reordering
 * members renumbers every later member wherever those numbers are already stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Identity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Conventions;
using Pridemex.Foundation.Core.Configuration;

namespace Pridemex.Domain.Entities
{
    /// <summary>
    /// Indefinido (0) is the default, so a person whose implementation never sets a kind reports
    /// Indefinido rather than Fisica or Juridica.
    /// </summary>
    public enum EnumTipoPessoa
    {
        [Description("INDEFINIDO")]
        Indefinido,
        [Description("FISICA")]
        Fisica,
        [Description("JURIDICA")]
        Juridica,
        [Description("ESPECIAL")]
        Especial
    }

    /// <summary>
    /// Lists the Entity Framework sets a domain context must expose, one per persisted entity type,
    /// so callers can query and add through this interface without depending on the concrete
    /// context class.
    /// </summary>
    public interface IDomainEntities
    {
        /// <summary>
        /// The person sets (Pessoas, PessoasFisicas, PessoasJuridicas) appear alongside their data
        /// sets as separate sets on the same context.
        /// </summary>
        DbSet<Banco> Bancos { get; set; }
        DbSet<Agencia> Agencias { get; set; }
        DbSet<Documento> Documentos { get; set; }
        DbSet<DocumentoAtributo> DocumentoAtributos { get; set; }
        DbSet<DocumentoAtributoValor> DocumentoAtributoValores { get; set; }
        DbSet<Bairro> Bairros { get; set; }
        DbSet<Cep> Ceps { get; set; }
        DbSet<Municipio> Municipios { get; set; }
        DbSet<Pais> Paises { get; set; }
        DbSet<Logradouro> Logradouros { get; set; }
        DbSet<LogradouroTipo> LogradouroTipos { get; set; }
        DbSet<Etnia> Etnias { get; set; }
        DbSet<Pessoa> Pessoas { get; set; }
        DbSet<PessoaFisica> PessoasFisicas { get; set; }
        DbSet<PessoaFisicaDado> PessoasFisicaDados { get; set; }
        DbSet<PessoaJuridica> PessoasJuridicas { get; set; }
        DbSet<PessoaJuridicaDado> PessoasJuridicaDados { get; set; }
        DbSet<Usuario> Usuarios { get; set; }
        DbSet<Regra> Regras { get; set; }
        DbSet<GrupoUsuario> GrupoUsuarios { get; set; }
        DbSet<GrupoUsuarioRegra> GrupoUsuarioRegras { get; set; }
        DbSet<UsuarioGrupo> UsuarioGrupos { get; set; }
        DbSet<UsuarioRegra> UsuarioRegras { get; set; }
        DbSet<UsuarioSenha> UsuarioSenhas { get; set; }
        DbSet<Tela> Telas { get; set; }
        DbSet<UsuarioDbConfig> UsuarioDbConfigs { get; set; }
        DbSet<EmailDbConfig> EmaiilDbConfigs { get; set; }
        DbSet<Sistema> Sistemas { get; set; }
        DbSet<Instituicao> Instituicoes { get; set; }
        DbSet<CabecalhoRelatorio> CabecalhosRelatorio { get; set; }
        DbSet<DataEspecial> DatasEspeciais { get; set; }
        DbSet<Configuration> Configurations { get; set; }
}

    /// <summary>
    /// Classe de generalizacao para pessoa fisica ou juridica
    /// </summary>
    public interface IPessoa : IEntity, IDelEntity
    {
        /// <summary>
        /// Nome da Pessoa
        /// </summary>
        string Nome { get; set; }

        /// <summary>
        /// Campo identificador da pessoa (CPF ou CNPJ)
        /// </summary>
        string Identificador { get; set; }

        /// <summary>
        /// Data de nascimento da pessoa
        /// </summary>
        DateTime? DataNascimento { get; set; }

        /// <summary>
        /// Lista de documentos da pessoa
        /// </summary>
        ICollection<Documento> Documentos { get; set; }

        /// <summary>
        /// Lista de contatos da pessoa
        /// </summary>
        ICollection<Contato> Contatos { get; set; }

        /// <summary>
        /// Identificador de tipo da pessoa.
        /// </summary>
        EnumTipoPessoa Tipo { get; }

        /// <summary>
        /// Telefone de contato
        /// </summary>
        string Telefone { get; set; }
        
        /// <summary>
        /// Celular de contato
        /// </summary>
        string Celular { get; set; }

        /// <summary>
        /// E-mail da pessoa
        /// </summary>
        string Email { get; set; }

        /// <summary>
        /// Site da pessoa
        /// </summary>
        string Site { get; set; }        
    }

    /// <summary>
    /// Minimal document shape: its own key, the key of the owning person and the kind of document.
    /// </summary>
    public interface IDocumento
    {
        int Id { get; set; }

        /// <summary>
        /// Holds the owning person's key as a plain integer, so the interface itself does not check
        /// that the person exists.
        /// </summary>
        int IdPessoa { get; set; }

        EnumTipoDocumento Tipo { get; set; }
    }

    /// <summary>
    /// Entidades de usuario e autenticacao.
    /// </summary>
    public interface IUsuarioEntities
    {
        /// <summary>
        /// These nine sets match IDomainEntities member for member by name and type, so one class
        /// implementing both interfaces satisfies each with the same property.
        /// </summary>
        DbSet<Usuario> Usuarios { get; set; }
        DbSet<Regra> Regras { get; set; }
        DbSet<GrupoUsuario> GrupoUsuarios { get; set; }
        DbSet<GrupoUsuarioRegra> GrupoUsuarioRegras { get; set; }
        DbSet<UsuarioGrupo> UsuarioGrupos { get; set; }
        DbSet<UsuarioRegra> UsuarioRegras { get; set; }
        DbSet<UsuarioSenha> UsuarioSenhas { get; set; }
        DbSet<Tela> Telas { get; set; }
        DbSet<UsuarioDbConfig> UsuarioDbConfigs { get; set; }
    }

    /// <summary>
    /// Configuracoes de usuario e autenticacao.
    /// </summary>
    public interface IUsuarioConfig : IUserConfig, IConfig
    {
        /// <summary>
        /// Builds on IUserConfig and IConfig, adding switches that implementations read and write
        /// as plain values.
        /// </summary>
        bool IsSomenteCadastroPorAdmin { get; set; }

        bool IsRequerEmail { get; set; }

        bool IsHabilitaHistoricoSenha { get; set; }

        /// <summary>
        /// A plain int with no range enforced here. Zero or negative values are left to whatever
        /// code reads it.
        /// </summary>
        int QtdHistoricoSenha { get; set; }

        bool IsUsuarioCustom { get; set; }
    }

    /// <summary>
    /// Application-level settings: the application URL and three e-mail addresses, all plain
    /// strings with no format check at this level.
    /// </summary>
    public interface IConfiguration : IConfig
    {
        string UrlAplicacao { get; set; }
        string EmailAdmin { get; set; }
        string EmailSuporte { get; set; }
        string EmailSite { get; set; }
    }
    
    
    /// <summary>
    /// Values follow declaration order: Solteiro is 1, Casado 2, and UniaoEstavel 8.
    /// </summary>
    public enum EnumTipoEstadoCivil
    {
        [Description("INDEFINIDO")]
        Indefinido,
        [Description("SOLTEIRO(A)")]
        Solteiro,
        [Description("CASADO(A)")]
        Casado,
        [Description("DESQUITADO(A)")]
        Desquitado,
        [Description("DIVORCIADO(A)")]
        Divorciado,
        [Description("SEPARADO(A)")]
        Separado,
        [Description("VIUVO(A)")]
        Viuvo,
        [Description("AMASIADO(A)")]
        Amasiado,
        [Description("UNIAO ESTAVEL")]
        UniaoEstavel
    }

    /// <summary>
    /// Members are declared from least to most schooling. Analfabeto is 1, SegundoGrauCompleto 7,
    /// SuperiorCompleto 9 and PosDoutorado 13, so numeric comparison follows that order as long as
    /// it is kept.
    /// </summary>
    public enum EnumTipoGrauEscolaridade
    {
        [Description("INDEFINIDO")]
        Indefinido,
        [Description("ANALFABETO")]
        Analfabeto,
        [Description("4a SERIE INCOMPLETA DO 1o GRAU")]
        QuartaSerieIncompletaDoPrimeiroGrau,
        [Description("4a SERIE COMPLETA DO 1o GRAU")]
        QuartaSerieCompletaDoPrimeiroGrau,
        [Description("5a A 8a SERIE INCOMPLETA DO 1o GRAU")]
        QuintaOitavaSerieIncompletaDoPrimeiroGrau,
        [Description("5a A 8a SERIE COMPLETA DO 1o GRAU")]
        QuintaOitavaSerieCompletaDoPrimeiroGrau,
        [Description("2o GRAU INCOMPLETO")]
        SegundoGrauIncompleto,
        [Description("2o GRAU COMPLETO")]
        SegundoGrauCompleto,
        [Description("SUPERIOR INCOMPLETO")]
        SuperiorIncompleto,
        [Description("SUPERIOR COMPLETO")]
        SuperiorCompleto,
        [Description("POS-GRADUACAO/ESPECIALIZACAO")]
        PosGraduaçãoEspecializacao,
        [Description("MESTRADO")]
        Mestrado,
        [Description("DOUTORADO")]
        Doutorado,
        [Description("POS-DOUTORADO")]
        PosDoutorado
    }

    /// <summary>
    /// Each Codigo string equals the member's numeric value: Brasileiro is 1 with Codigo "1", and
    /// Estrangeiro is 3 with Codigo "3". Indefinido has no Codigo.
    /// </summary>
    public enum EnumTipoNacionalidade
    {
        [Description("INDEFINIDO")]
        Indefinido,
        [Description("BRASILEIRA")]
        [Codigo("1")]
        Brasileiro,
        [Description("NATURALIZADO")]
        [Codigo("2")]
        Naturalizado,
        [Description("ESTRANGEIRO")]
        [Codigo("3")]
        Estrangeiro
    }

    /// <summary>
    /// As with nationality, Codigo matches the numeric value: Branca is 1 with "1", and Indigena is
    /// 5 with "5". Indefinido carries no Codigo.
    /// </summary>
    public enum EnumTipoRacaCor
    {
        [Description("INDEFINIDO")]
        Indefinido,
        [Description("BRANCA")]
        [Codigo("1")]
        Branca,
        [Description("NEGRA")]
        [Codigo("2")]
        Negra,
        [Description("AMARELA")]
        [Codigo("3")]
        Amarela,
        [Description("PARDA")]
        [Codigo("4")]
        Parda,
        [Description("INDIGENA")]
        [Codigo("5")]
        Indigena
    }

    /// <summary>
    /// Two members mean no blood type: Indefinido (0) and SemPreencher (1). The first real type,
    /// A+, is therefore 2, and O- is 9.
    /// </summary>
    public enum EnumTipoSanguineo
    {
        [Description("INDEFINIDO")]
        Indefinido,
        [Description("SEM PREENCHER")]
        SemPreencher,
        [Description("A+")]
        Apositivo,
        [Description("A-")]
        Anegativo,
        [Description("B+")]
        Bpositivo,
        [Description("B-")]
        Bnegativo,
        [Description("AB+")]
        ABpositivo,
        [Description("AB-")]
        ABnegativo,
        [Description("O+")]
        Opositivo,
        [Description("O-")]
        Onegativo
    }

    /// <summary>
    /// Masculino is 1 with Sigla "M" and Feminino is 2 with "F". Indefinido has no Sigla, so a
    /// lookup by Sigla finds nothing for it.
    /// </summary>
    public enum EnumTipoSexo
    {
        [Description("INDEFINIDO")]
        Indefinido,
        [Sigla("M")]
        [Description("MASCULINO")]
        Masculino,
        [Sigla("F")]
        [Description("FEMININO")]
        Feminino
    }

    /// <summary>
    /// Ten kinds of managing unit after Indefinido: Executivo is 1, and OutrosFundos is 10.
    /// </summary>
    public enum EnumTipoUnidadeGestora
    {
        [Description("INDEFINIDO")]
        Indefinido,
        [Description("EXECUTIVO")]
        Executivo,
        [Description("LEGISLATIVO")]
        Legislativo,
        [Description("ADMINISTRACAO INDIRETA - AUTARQUIAS")]
        AdministracaoIndiretaAutarquias,
        [Description("ADMINISTRACAO INDIRETA - RPPS")]
        AdministracaoIndiretaRpps,
        [Description("ADMINISTRACAO INDIRETA - EMPRESA PUBLICA COMERCIAL")]
        AdministracaoIndiretaEmpresaPublicaComercial,
        [Description("ADMINISTRACAO INDIRETA - EMPRESA PUBLICA INDUSTRIAL")]
        AdministracaoIndiretaEmpresaPublicaIndustrial,
        [Description("FUNDO DE PREVIDENCIA SOCIAL")]
        FundoPrevidenciaSocial,
        [Description("FUNDO MUNICIPAL DE EDUCACAO")]
        FundoMunicipalEducacao,
        [Description("FUNDO MUNICIPAL DE SAUDE")]
        FundoMunicipalSaude,
        [Description("OUTROS FUNDOS")]
        OutrosFundos
    }
    
    /// <summary>
    /// The 27 federative units are declared in alphabetical order of name after Indefinido,
    /// numbered 1 to 27. The Sigla is the two-letter abbreviation, unrelated to the number:
    /// SaoPaulo is 25 with Sigla "SP".
    /// </summary>
    public enum EnumTipoEstado
    {
        [Description("INDEFINIDO")]
        Indefinido,
        [Description("ACRE")]
        [Sigla("AC")]
        Acre,
        [Description("ALAGOAS")]
        [Sigla("AL")]
        Alagoas,
        [Description("AMAPA")]
        [Sigla("AP")]
        Amapa,
        [Description("AMAZONAS")]
        [Sigla("AM")]
        Amazonas,
        [Description("BAHIA")]
        [Sigla("BA")]
        Bahia,
        [Description("CEARA")]
        [Sigla("CE")]
        Ceara,
        [Description("DISTRITO FEDERAL")]
        [Sigla("DF")]
        DistritoFederal,
        [Description("ESPIRITO SANTO")]
        [Sigla("ES")]
        EspiritoSanto,
        [Description("GOIAS")]
        [Sigla("GO")]
        Goias,
        [Description("MARANHAO")]
        [Sigla("MA")]
        Maranhao,
        [Description("MATO GROSSO")]
        [Sigla("MT")]
        MatoGrosso,
        [Description("MATO GROSSO DO SUL")]
        [Sigla("MS")]
        MatoGrossoDoSul,
        [Description("MINAS GERAIS")]
        [Sigla("MG")]
        MinasGerais,
        [Description("PARA")]
        [Sigla("PA")]
        Para,
        [Description("PARAIBA")]
        [Sigla("PB")]
        Paraiba,
        [Description("PARANA")]
        [Sigla("PR")]
        Parana,
        [Description("PERNAMBUCO")]
        [Sigla("PE")]
        Pernambuco,
        [Description("PIAUI")]
        [Sigla("PI")]
        Piaui,
        [Description("RIO DE JANEIRO")]
        [Sigla("RJ")]
        RioDeJaneiro,
        [Description("RIO GRANDE DO NORTE")]
        [Sigla("RN")]
        RioGrandeDoNorte,
        [Description("RIO GRANDE DO SUL")]
        [Sigla("RS")]
        RioGrandeDoSul,
        [Description("RONDONIA")]
        [Sigla("RO")]
        Rondonia,
        [Description("RORAIMA")]
        [Sigla("RR")]
        Roraima,
        [Description("SANTA CATARINA")]
        [Sigla("SC")]
        SantaCatarina,
        [Description("SAO PAULO")]
        [Sigla("SP")]
        SaoPaulo,
        [Description("SERGIPE")]
        [Sigla("SE")]
        Sergipe,
        [Description("TOCANTINS")]
        [Sigla("TO")]
        Tocantins
    }
}
