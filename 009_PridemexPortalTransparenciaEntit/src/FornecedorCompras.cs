/*
 * Serializable supplier entity whose Id is marked as the key through data annotations. It holds a
 * CNPJ and a description, and derives DescricaoCompleta from the two for display.
 */
using Pridemex.Foundation.Core;
using System;
using System.ComponentModel.DataAnnotations;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class FornecedorCompras : IEntity
    {
        [Key]
        public int Id { get; set; }

        public string CNPJ { get; set; }

        public string Descricao { get; set; }

        public string DescricaoCompleta
        {
            get
            {
                // Example: CNPJ " 123 " and Descricao "Supplier" give "123 - Supplier". A null
                // CNPJ gives " - Supplier", with the separator first. If both are null or empty,
                // the result is an empty string.
                string desc = string.Empty;
                if (!string.IsNullOrEmpty(this.CNPJ))
                {
                    desc += (this.CNPJ.Trim());
                }
                if (!string.IsNullOrEmpty(this.Descricao))
                {
                    desc += " - " + this.Descricao.Trim();
                }
                return desc;
            }
        }
    }
}
