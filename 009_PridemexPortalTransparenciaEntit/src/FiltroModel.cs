/*
 * Serializable pairing of a numeric code with a display name.
 */
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable()]
    public class FiltroModel
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
    }
}
