/*
 * Holds three shapes of a screen entry. Tela maps table CCTela and forms a tree through IdPai,
 * with Pai and Filhos as links tagged LazyLoad, plus an optional Regra. MenuContract repeats the
 * tree shape without any mapping attributes and carries route and icon text. TelaContract is a
 * flat record of a screen and its rule id.
 */
namespace Pridemex.Domain.Entities {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations.Schema;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Aspect;

    [Serializable]
    [TableAttribute("CCTela")]
    public class Tela : IEntity, IHierarchical<Tela> 
    {
        [ColumnAttribute("IdTela")]
        public int Id { get; set; }

        /// <summary>
        /// Null means the screen has no parent and is a root of the tree; otherwise it names the
        /// row that Pai resolves to.
        /// </summary>
        [ColumnAttribute("IdPai")]
        public int? IdPai { get; set; }

        [ColumnAttribute("IdRegr")]
        public int? IdRegra { get; set; }

        [ColumnAttribute("NomTela"), Description("Nome")]
        public string Nome { get; set; }

        [ColumnAttribute("NomTitu"), Description("Titulo")]
        public string Titulo { get; set; }

        [ColumnAttribute("DesTela"), Description("Descrição")]
        public string Descricao { get; set; }

        [ColumnAttribute("DesCami"), Description("Caminho")]
        public string Caminho { get; set; }

        [ColumnAttribute("NumOrde"), Description("Ordem")]
        public int Ordem { get; set; }

        [ColumnAttribute("IdSist"), Description("Sistema")]
        public EnumSistema Sistema { get; set; }

        /// <summary>
        /// Exibicao and ExibicaoAtual are separate columns of the same enum type and carry the same
        /// Description label, so the label alone doesn't tell them apart.
        /// </summary>
        [ColumnAttribute("TipExibOrig"), Description("Tipo de Exibição")]
        public EnumTipoAcesso Exibicao { get; set; }

        [ColumnAttribute("TipExibAtua"), Description("Tipo de Exibição")]
        public EnumTipoAcesso ExibicaoAtual { get; set; }

        [ColumnAttribute("UrlIcon"), Description("Ícone")]
        public string UrlIcone { get; set; }

        [ForeignKeyAttribute("IdPai"), LazyLoad]
        public Tela Pai { get; set; }

        [LazyLoad]
        public ICollection<Tela> Filhos { get; set; }

        #region Relatorio
        /// <summary>
        /// NotMapped, so it is never read from or written to CCTela and stays null unless code sets
        /// it.
        /// </summary>
        [NotMappedAttribute]
        public string NomeRegra { get; set; }

        [ForeignKeyAttribute("IdRegra"), LazyLoad]
        public Regra Regra { get; set; }
        #endregion
    }

    public class MenuContract : IEntity, IHierarchical<MenuContract> {
        public int Id { get; set; }

        /// <summary>
        /// Null means the node has no parent, the same as Tela.IdPai.
        /// </summary>
        public int? IdPai { get; set; }

        public string Nome { get; set; }

        public string Titulo { get; set; }

        public string Rota { get; set; }

        public int Ordem { get; set; }

        public string Icone { get; set; }

        public MenuContract Pai { get; set; }

        public ICollection<MenuContract> Filhos { get; set; }
    }

    public class TelaContract
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Titulo { get; set; }
        public string Caminho { get; set; }
        public int? IdRegra { get; set; }
    }
}
