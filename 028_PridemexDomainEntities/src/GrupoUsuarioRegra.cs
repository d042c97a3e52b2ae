using System;

using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

using System.ComponentModel.DataAnnotations.Schema;

namespace Pridemex.Domain.Entities
{
	/// <summary>
	/// Entidade relacionamento Grupo e Regra
	/// </summary>
	[Serializable, Table("CCGrupUsuaRegr")]
	public class GrupoUsuarioRegra : IEntity
	{
		#region Propriedades

		/// <summary>
		/// Obtém ou define o ID.
		/// </summary>
		[Column("IdGrupUsuaRegr")]
		public int Id { get; set; }

		/// <summary>
		/// Associação de IdGrupo
		/// </summary>
		[Column("IdGrupUsua")]
		public int IdGrupo { get; set; }

		/// <summary>
		/// Associação de IdRegra
		/// </summary>
		[Column("IdRegr")]
		public int IdRegra { get; set; }

		/// <summary>
		/// Obtém ou define o grupo de usuário.
		/// </summary>
		[ForeignKey("IdGrupo"), LazyLoad(typeof(GrupoUsuario))]
		public GrupoUsuario Grupo
		{
			// Navigation tied to IdGrupo; it is not virtual, so loading depends on the LazyLoad
			// attribute rather than an Entity Framework proxy.
			get;
			set;
		}

		/// <summary>
		/// Obtém ou define a regra.
		/// </summary>
		[ForeignKey("IdRegra"), LazyLoad(typeof(Regra))]
		public Regra Regra
		{
			// Tied to IdRegra; keep this foreign key name in step with the IdRegra property if
			// either is renamed.
			get;
			set;
		}

		#endregion

		#region .Construtores
		#endregion
	}
}
