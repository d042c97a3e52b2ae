/*
 * Supplier entity keyed by Id, with a computed label that joins its CNPJ and description.
 */
using System;
using Pridemex.Foundation.Core;
using System.ComponentModel.DataAnnotations;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable()]
    public class Fornecedor : IEntity
    {
        [Key]
        public int Id { get; set; }
        public string CNPJ { get; set; }
        public string Descricao { get; set; }

        /// <summary>
        /// Each part is trimmed, and empty parts are skipped. CNPJ '12' with Descricao ' Loja '
        /// gives '12 - Loja'. With no CNPJ the result starts with ' - ', and with both empty it is
        /// an empty string.
        /// </summary>
        public string DescricaoCompleta
        {
            get
            {
                string descricao = string.Empty;

                if (!string.IsNullOrEmpty(CNPJ))
                {
                    descricao += CNPJ.Trim();
                }

                if (!string.IsNullOrEmpty(Descricao))
                {
                    descricao += " - " + Descricao.Trim();
                }

                return descricao;
            }
        }
    }
}
