/*
 * Serializable entity holding a description and a decimal amount, keyed by Id.
 */
using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable()]
    public class Vinculo : IEntity
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public decimal Valor { get; set; }
    }
}
