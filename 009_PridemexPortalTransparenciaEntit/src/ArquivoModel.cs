/*
 * Serializable pair holding a URL and its description text.
 */
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable()]
    public class ArquivoModel
    {
        public string URL { get; set; }
        public string Descricao { get; set; }
    }
}
