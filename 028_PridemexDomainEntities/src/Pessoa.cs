/*
 * Maps a person onto the CCPess table, with documents and contacts as lazily loaded collections.
 * Tipo derives a numeric kind from the object's runtime subtype. Telefone, Celular, Fax, Email and
 * Site are each views over one Contato of the matching type inside Contatos. ObterContato locates
 * or creates that Contato, and it is then cached in a private field, so the first access fixes
 * which Contato backs each property. Setters write Valor and push the contact back with
 * AddOrUpdateItem.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;

using Pridemex.Foundation;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.NewFramework;
using Newtonsoft.Json;

namespace Pridemex.Domain.Entities
{
    [Table("CCPess")]
	[Serializable]
    public class Pessoa : IPessoa
    {		
		/// <summary>
		/// Per-type contact caches, null until the matching property is first read or written.
		/// </summary>
		private Contato _tel;
		private Contato _cel;
		private Contato _fax;
		private Contato _email;
		private Contato _site;

		[Column("IdPess")]
		public int Id { get; set; }

		[Description("Nome")]
		[Column("NomPess")]
		public string Nome { get; set; }

		[StringLength(20)]
		[Column("NumIden")]
		public string Identificador { get; set; }

		[Description("Data de Nascimento")]
		[Column("DatNasc")]
		public DateTime? DataNascimento { get; set; }

		[Column("IsExcl")]
		public bool IsExcluido { get; set; }

		[LazyLoad]
		public ICollection<Documento> Documentos { get; set; }

		[LazyLoad]
		public ICollection<Contato> Contatos { get; set; }
		
		[NotMapped]
		public EnumTipoPessoa Tipo
		{
			get
			{
				// PessoaFisica gives 1, PessoaJuridica 2, PessoaEspecial 3, and any other type 0,
				// cast to EnumTipoPessoa.
				return (EnumTipoPessoa)(this.IsOfType<PessoaFisica>() ? 1 :
								this.IsOfType<PessoaJuridica>() ? 2 :
								this.IsOfType<PessoaEspecial>() ? 3 : 0);
			}
		}

		#region Telefone
		/// <summary>
		/// A non-null contato is returned as is. When it is null, a persisted person reuses the
		/// first Contato of that type, and otherwise a new one of that type is added through
		/// AddUniqueItem.
		/// </summary>
		public Contato ObterContato(Contato contato, EnumTipoContato tipo)
		{
			if (contato.IsNull())
			{
				// An unsaved person (Id 0) always gets a fresh Contato here, even if Contatos
				// already has one of this type.
				if (this.Id > 0 && this.Contatos.GetItemsWhere(x => x.Tipo == tipo).Count > 0)
				{
					Contato contatoBD = this.Contatos.GetFirstItem(x => x.Tipo == tipo);
					if (contatoBD.IsNotNull()) { contato = contatoBD; }
				}
				else
				{
					contato = new Contato() { Tipo = tipo };
					this.Contatos.AddUniqueItem(contato);
				}
			}
			return contato;
		}

		[NotMapped]
		public string Telefone
		{
			// Reading has a side effect: on a new or contact-less person it adds an empty Telefone
			// contact to Contatos. The same holds for the properties below.
			get { _tel = ObterContato(_tel, EnumTipoContato.Telefone); return _tel.Valor; }
			set { _tel = ObterContato(_tel, EnumTipoContato.Telefone); _tel.Valor = value; Contatos.AddOrUpdateItem(_tel); }
		}
		#endregion

		#region Celular
		[NotMapped]
		public string Celular
		{
			get { _cel = ObterContato(_cel, EnumTipoContato.Celular); return _cel.Valor; }
			set { _cel = ObterContato(_cel, EnumTipoContato.Celular); _cel.Valor = value; Contatos.AddOrUpdateItem(_cel); }
		}
		#endregion

		#region Fax
		[NotMapped]
		public string Fax
		{
			get { _fax = ObterContato(_fax, EnumTipoContato.Fax); return _fax.Valor; }
			set { _fax = ObterContato(_fax, EnumTipoContato.Fax); _fax.Valor = value; Contatos.AddOrUpdateItem(_fax); }
		}
		#endregion

		#region E-mail
		[NotMapped]
		public string Email
		{
			get { _email = ObterContato(_email, EnumTipoContato.Email); return _email.Valor; }
			set { _email = ObterContato(_email, EnumTipoContato.Email); _email.Valor = value; Contatos.AddOrUpdateItem(_email); }
		}
		#endregion

		#region Site
		[NotMapped]
		public string Site
		{
			get { _site = ObterContato(_site, EnumTipoContato.Site); return _site.Valor; }
			set { _site = ObterContato(_site, EnumTipoContato.Site); _site.Valor = value; Contatos.AddOrUpdateItem(_site); }
		}
		#endregion
	}
}
