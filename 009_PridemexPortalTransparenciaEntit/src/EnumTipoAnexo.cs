/*
 * Serializable attachment type, either contract or bidding. It is numbered from 1, so zero matches
 * no member.
 */
using System;
using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Tipo de anexo.
    /// </summary>
    [Serializable()]
    public enum EnumTipoAnexo
    {
        [Description("CONTRATO")]
        Contrato = 1,
        [Description("LICITAÇÃO")]
        Licitacao = 2
    }
}
