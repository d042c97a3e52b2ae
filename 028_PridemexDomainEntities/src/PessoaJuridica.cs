/*
 * Maps a legal-entity person to table CCPess, extending Pessoa with a trade-name column and
 * several unmapped members. Cnpj, CnpjFormatado and PessoaJuridicaDado carry attributes pointing
 * at PessoaJuridicaDado, while IE and IM are built from the inherited Documentos collection and
 * cached in private fields.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Entities
{
	///<summary>
	/// Pessoa Jurídica
	///</summary>
	[Serializable]
	[Table("CCPess")]
	public class PessoaJuridica : Pessoa
	{

		#region Propriedades

		[Description("Cnpj"), NotMapped]
		[LinkedProperty(typeof(PessoaJuridicaDado))]
		public string Cnpj
		{
			get;
			set;
		}

		/// <summary>
		/// Obtém ou define o campo de formatação no documento CNPJ.
		/// </summary>
		[NotMapped]
		[Description("Cnpj")]
		[LinkedProperty(typeof(PessoaJuridicaDado))]
		[MaskFormat("99.999.999/9999.99")]
		public string CnpjFormatado
		{
			// Get
			get;
			// Set
			set;
		}

		/// <summary>
		/// Dados Jurídicos
		/// </summary>
		[NotMapped]
		[LazyLoad(typeof(PessoaJuridicaDado))]
		public virtual PessoaJuridicaDado PessoaJuridicaDado
		{
			get;
			set;
		}

		/// <summary>
		/// Nome Fantasia
		/// </summary>
		[Description("Nome Fantasia")]
		[Column("NomFant")]
		public string NomeFantasia { get; set; }

		/// <summary>
		/// Documetno IE
		/// </summary>
		[Description("IE")]
		[NotMapped]
		public DocumentoIE IE
		{
			get
			{
				// The IE document is resolved once and cached in _ie. For a saved entity (Id > 0)
				// that has documents, it is looked up in Documentos. Otherwise a new empty
				// DocumentoIE is created and added to Documentos, so later reads and the
				// collection share the same instance.
				if (_ie.IsNull())
					if (Id > 0 && Documentos.Count > 0)
						_ie = DocumentoHelper.ObterDocumento<DocumentoIE>(Documentos);
					else
					{
						_ie = new DocumentoIE();
						DocumentoHelper.Adicionar(Documentos, _ie);
					}
				return _ie;
			}
		}

		private DocumentoIE _ie;

		/// <summary>
		/// Documetno IM
		/// </summary>
		[Description("IM")]
		[NotMapped]
		public DocumentoIM IM
		{
			get
			{
				// Same lookup-or-create pattern as IE, cached in _im.
				if (_im.IsNull())
					if (Id > 0 && Documentos.Count > 0)
						_im = DocumentoHelper.ObterDocumento<DocumentoIM>(Documentos);
					else
					{
						_im = new DocumentoIM();
						DocumentoHelper.Adicionar(Documentos, _im);
					}
				return _im;
			}
		}

		private DocumentoIM _im;

		#endregion

		#region .Construtores

		#endregion
	}
}
