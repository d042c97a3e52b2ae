/*
 * Maps an institution record onto the CCInst table through column attributes, holding
 * registration, contact and address fields plus a deletion flag. Two members are not mapped. Nome
 * returns RazaoSocial passed through EnsureNotNull. Endereco builds one display address from the
 * address parts, but only once the entity has a positive Id. Before that it returns whatever was
 * last assigned, so the setter lets a serialized address survive a round trip.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;

using Pridemex.Foundation;
using Pridemex.Foundation.Core;
using Newtonsoft.Json;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Entities
{
    [Table("CCInst")]
    [Serializable]
    public class Instituicao : IEntity, IDelEntity, ICustomer
    {
		/// <summary>
		/// Backing field for Endereco. It holds the last built or assigned address and is the only
		/// source of the value while Id is zero or negative.
		/// </summary>
		private string _endereco;

		public Instituicao() { }

		[Column("IdInst")]
		public int Id { get; set; }

		[Description("CNPJ da Instituição")]
		[Column("NumCnpjInst")]
		public string CNPJ { get; set; }

		[Description("Razão Social")]
		[Column("DesRazaSoci")]
		public string RazaoSocial { get; set; }

		[Description("Nome Fantasia")]
		[Column("NomFant")]
		public string NomeFantasia { get; set; }

		[Description("CPF Responsável")]
		[Column("NumCpfResp")]
		public string CpfResponsavel { get; set; }

		[Description("Responsável Vinculado")]
		[Column("NomResp")]
		public string NomeResponsavel { get; set; }

		[Description("Número de Telefone")]
		[Column("NumTele")]
		public string Telefone { get; set; }

		[Description("CNAE")]
		[Column("NumCnae")]
		public string Cnae { get; set; }

		[Description("Natureza Jurídica")]
		[Column("IdNatuJuriTipo")]
		public EnumTipoUnidadeGestora NaturezaJuridica { get; set; }

		[Description("Logo Url")]
		[Column("UrlLogo")]
		public string LogoUrl { get; set; }

		[Column("IsExcl")]
		public bool IsExcluido { get; set; }

		[NotMapped]
		public string Nome { get { return RazaoSocial.EnsureNotNull(); } }

		#region Endereco
		[Description("Número do Endereço")]
		[Column("NumEnde")]
		public string NumeroEndereco { get; set; }

		[Description("Complemento")]
		[Column("DesComp")]
		public string ComplementoEndereco { get; set; }

		[Description("Logradouro")]
		[Column("NomLogr")]
		public string NomeLogradouro { get; set; }

		[Description("Cep")]
		[Column("NumCep")]
		public string NumeroCep { get; set; }

		[Description("Nome do Município")]
		[Column("NomMuni")]
		public string NomeMunicipio { get; set; }

		[Description("Código do Município")]
		[Column("CodMuni")]
		public string CodMunicipio { get; set; }

		[Description("Estado")]
		[Column("IdEsta")]
		public EnumTipoEstado Estado { get; set; }

		[Description("Bairro")]
		[Column("NomBair")]
		public string NomeBairro { get; set; }

		[NotMapped]
		public string Endereco
		{
			get
			{
				// Only persisted entities rebuild the address. Others get _endereco back
				// unchanged, which may be null if nothing was assigned.
				if (this.Id > 0)
				{
					IList<string> enderecoList = new List<string>();

					// Linha 1: Logradouro e Numero
					string lin1 = string.Empty;
					if (this.NomeLogradouro.IsNotEmpty()) { lin1 += this.NomeLogradouro; }
					if (this.NumeroEndereco.IsNotEmpty())
					{
						// The ", " is added only after a street name, so "Rua A" with "10" gives
						// "Rua A, 10", while "10" alone stays "10".
						lin1 = lin1.IsNotEmpty() ? lin1 += ", " : lin1;
						lin1 += this.NumeroEndereco;
					}
					if (lin1.IsNotEmpty()) { enderecoList.Add(lin1); }

					// Complemento
					if (this.ComplementoEndereco.IsNotEmpty()) { enderecoList.Add(this.ComplementoEndereco); }

					// Cep
					if (this.NumeroCep.IsNotEmpty()) { enderecoList.Add(this.NumeroCep); }

					// Bairro
					if (this.NomeBairro.IsNotEmpty()) { enderecoList.Add(this.NomeBairro); }

					// Municipio e Estado
					string lin2 = string.Empty;
					if (this.NomeMunicipio.IsNotEmpty()) { lin2 += this.NomeMunicipio; }
					if (this.Estado.IsNotEmpty()) 
					{
						// "Recife" with a state gives "Recife/" plus its abbreviation. With no
						// municipality, the line is just the abbreviation.
						lin2 = lin2.IsNotEmpty() ? lin2 += "/" : lin2;
						lin2 += this.Estado.GetSigla();
					}
					if (lin2.IsNotEmpty()) { enderecoList.Add(lin2); }

					// Empty parts were skipped, so the " - " separators never double up, e.g. "Rua
					// A, 10 - Sala 2 - Recife/PE".
					_endereco = enderecoList.JoinWith(" - ");
				}
				return _endereco;
			}
			// For a persisted entity, an assigned value is replaced by the rebuilt address on the
			// next read.
			set { _endereco = value; } // serializar o campo endereço
		}
		#endregion
	}
}
