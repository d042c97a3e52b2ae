/*
 * Serializable entity with an Id, a description and a decimal amount, but no code field.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class CentroCusto : IEntity
    {
        public int Id { get; set; }

        public string Descricao { get; set; }

        public decimal Valor { get; set; }
    }
}
