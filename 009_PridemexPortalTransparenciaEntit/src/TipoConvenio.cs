/*
 * Serializable entity pairing an Id with a numeric Codigo and a description.
 */
using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable()]
    public class TipoConvenio : IEntity
    {
        public int Id { get; set; }
        public int Codigo { get; set; }
        public string Descricao { get; set; }
    }
}
