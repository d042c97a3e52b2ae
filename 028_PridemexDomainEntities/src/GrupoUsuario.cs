/*
 * Maps a user group to the CCGrupUsua table, exposing its members through the UsuarioGrupo link
 * rows and its rules through Regras. It is paired with GrupoContract, a plain copy of the scalar
 * fields and links with no mapping attributes.
 */
namespace Pridemex.Domain.Entities
{
	using Pridemex.Foundation.Core;
	using Pridemex.Foundation.Core.Aspect;
	using Pridemex.NewFramework;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Linq;

	[Serializable]
	[Table("CCGrupUsua")]
	public class GrupoUsuario : IEntity, IDelEntity, IMailGroup<Usuario>
	{
		#region [ PROPERTIES ]

		[Column("IdGrupUsua")]
		public int Id { get; set; }

		[Column("NomGrupUsua")]
		public string Nome { get; set; }

		[Column("DesGrupUsua")]
		public string Descricao { get; set; }

		[Column("IsAtiv")]
		public bool IsAtivo { get; set; }

		[Column("IsExcl")]
		public bool IsExcluido { get; set; }

		[Column("IsAdmi")]
		public bool IsAdmin { get; set; }

		[Column("DesEmai")]
		public string Email { get; set; }

		#endregion [ PROPERTIES ]

		#region [ VIRTUAL PROPERTIES ]

		[LazyLoad]
		public ICollection<UsuarioGrupo> UsuarioGrupo { get; set; }

		[NotMapped]
		public ICollection<Usuario> Usuarios
		{
			// Each read builds a new list from the link rows, so adding to or removing from the
			// result leaves UsuarioGrupo unchanged; when IsNull() reports the links as null, an
			// empty list comes back instead of an exception.
			get { return this.UsuarioGrupo.IsNull() ? new List<Usuario>() : this.UsuarioGrupo.Select(x => x.Usuario).ToList(); }
		}

		[LazyLoad]
		public ICollection<GrupoUsuarioRegra> Regras { get; set; }

		#endregion [ VIRTUAL PROPERTIES ]
	}

	public class GrupoContract : IEntity
	{
		public int Id { get; set; }
		public string Nome { get; set; }
		public string Descricao { get; set; }
		public bool IsAtivo { get; set; }
		public bool IsExcluido { get; set; }
		public bool IsAdmin { get; set; }
		public string Email { get; set; }

		public ICollection<UsuarioGrupoContract> UsuarioGrupo { get; set; }
	}
}
