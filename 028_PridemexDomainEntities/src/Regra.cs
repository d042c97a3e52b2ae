/*
 * Defines a rule entity on the CCRegr table that forms a tree. Each rule points to its parent
 * through IdPai and Pai and lists its children in Filhos, both lazily loaded. IsAplicado and
 * IsGrupo exist only in memory and are not persisted. Two plain contract classes carry rule data:
 * RegraContract nests child contracts recursively, while RegraLegendaContract stays flat and keeps
 * the system.
 */
using Pridemex.Foundation;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Identity;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pridemex.Domain.Entities
{
    [Table("CCRegr")]
	[Serializable]
    public class Regra : IRule, IHierarchical<Regra>, IEntity
    {
		public Regra() { }
		
		[Column("IdRegr")]
        public int Id { get; set; }

		[Column("NomRegr")]
		[System.ComponentModel.Description("Nome")]
		public string Nome { get; set; }

		[Column("DesLege")]
		[System.ComponentModel.Description("Legenda")]
		public string Legenda { get; set; }
		
		[Column("IdSist")]
		[System.ComponentModel.Description("Sistema")]
		public EnumSistema Sistema { get; set; }
		
		/// <summary>
		/// A null IdPai leaves the rule without a parent row for Pai.
		/// </summary>
		[Column("IdPai")]
		public Nullable<int> IdPai { get; set; }

		[LazyLoad]
		[ForeignKey("IdPai")]
		public Regra Pai { get; set; }

		[Column("IsAtiv")]
		public bool IsAtivo { get; set; }

		[LazyLoad]
		public ICollection<Regra> Filhos { get; set; }

		/// <summary>
		/// Not mapped to a column, so this value and IsGrupo are lost when the rule is reloaded
		/// from the table.
		/// </summary>
		[NotMapped]
		public bool IsAplicado { get; set; }

		[NotMapped]
		public bool IsGrupo { get; set; }
	}

	public class RegraLegendaContract
	{
		public int Id { get; set; }

		public string Nome { get; set; }

		public string Legenda { get; set; }

		public EnumSistema Sistema { get; set; }
	}

	public class RegraContract
	{
		public int Id { get; set; }

		public string Nome { get; set; }

		public string Legenda { get; set; }

		public IList<RegraContract> Filhos { get; set; }
	}
}
