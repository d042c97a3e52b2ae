/*
 * Maps a user account to the CCUsua table and declares UsuarioContract, a flat copy of the same
 * fields without mapping attributes that carries groups as UsuarioGrupoContract items instead of
 * UsuarioGrupo rows. Both types are plain property bags: nothing here validates, hashes or updates
 * a value. Rules about login, lockout and passwords therefore live wherever these properties are
 * read and written.
 */
namespace Pridemex.Domain.Entities
{
	using Pridemex.Foundation.Core;
	using Pridemex.Foundation.Core.Aspect;
	using Pridemex.Foundation.Identity;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations.Schema;

	[Serializable]
	[Table("CCUsua")]
	public class Usuario : IEntity, IUser, IMail
	{
		#region [ PROPERTIES ]

		[Column("IdUsua")]
		public int Id { get; set; }

		[Column("NomUsua")]
		public string Nome { get; set; }

		[Column("NomSobr")]
		public string Sobrenome { get; set; }

		[Column("NomLogi")]
		public string Login { get; set; }

		[Column("SenUsua")]
		public string Senha { get; set; }

		[Column("DesPerg")]
		public string Pergunta { get; set; }

		[Column("DesResp")]
		public string Resposta { get; set; }

		[Column("DesEmai")]
		public string Email { get; set; }

		[Column("DesObse")]
		public string Observacao { get; set; }

		[Column("DesChavRecu")]
		public string ChaveRecuperacao { get; set; }

		[Column("IsAtiv")]
		public bool IsAtivo { get; set; }

		[Column("IsBloq")]
		public bool IsBloqueado { get; set; }

		[Column("IsVeri")]
		public bool IsVerificado { get; set; }

		[Column("IsAlteSenh")]
		public bool IsAlteraSenha { get; set; }

		/// <summary>
		/// DataCriacao is the only non-nullable date, so it always holds a value (DateTime.MinValue
		/// if never assigned), while the block, password-change, failed-login and last-login dates
		/// can stay null until set.
		/// </summary>
		[Column("DatCria")]
		public DateTime DataCriacao { get; set; }

		[Column("DatBloq")]
		public DateTime? DataBloqueio { get; set; }

		[Column("DatAlteSenh")]
		public DateTime? DataSenhaAlterada { get; set; }

		[Column("DatFalhLogi")]
		public DateTime? DataFalhaLogin { get; set; }

		[Column("DatUltiLogi")]
		public DateTime? DataUltimoLogin { get; set; }

		/// <summary>
		/// Plain int counter that starts at 0 on a new object; nothing in this class ties it to
		/// DataFalhaLogin or IsBloqueado.
		/// </summary>
		[Column("QtdFalhLogi")]
		public int QtdFalhaLogin { get; set; }

		[Column("IsAdmi")]
		public bool IsAdmin { get; set; }

		[Column("ArqFoto")]
		public byte[] Foto { get; set; }

		#endregion [ PROPERTIES ]

		#region [ NOT MAPPED PROPERTIES ]

		/// <summary>
		/// NotMapped keeps this field out of CCUsua, so it lives only on the in-memory object and
		/// is lost on reload; UsuarioContract carries the same field.
		/// </summary>
		[NotMapped]
		public string ConfirmaSenha { get; set; }

		#endregion [ NOT MAPPED PROPERTIES ]

		#region [ VIRTUAL PROPERTIES ]

		[LazyLoad]
		public ICollection<UsuarioGrupo> Grupos { get; set; }

		#endregion [ VIRTUAL PROPERTIES ]
	}

	public class UsuarioContract
	{
		public int Id { get; set; }
		public string Nome { get; set; }
		public string Sobrenome { get; set; }
		public string Login { get; set; }
		public string Senha { get; set; }
		public string ConfirmaSenha { get; set; }
		public string Pergunta { get; set; }
		public string Resposta { get; set; }
		public string Email { get; set; }
		public string Observacao { get; set; }
		public string ChaveRecuperacao { get; set; }
		public bool IsAtivo { get; set; }
		public bool IsBloqueado { get; set; }
		public bool IsVerificado { get; set; }
		public bool IsAlteraSenha { get; set; }
		public DateTime DataCriacao { get; set; }
		public DateTime? DataBloqueio { get; set; }
		public DateTime? DataSenhaAlterada { get; set; }
		public DateTime? DataFalhaLogin { get; set; }
		public DateTime? DataUltimoLogin { get; set; }
		public int QtdFalhaLogin { get; set; }
		public bool IsAdmin { get; set; }
		public byte[] Foto { get; set; }

		public ICollection<UsuarioGrupoContract> Grupos { get; set; }
	}
}
