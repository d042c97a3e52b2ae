/*
 * Bidding status. Indefinido is 0 and has no Description. Values 1 to 4 carry uppercase labels.
 */
using System.ComponentModel;


namespace Pridemex.PortalTransparencia.Entities
{
    public enum EnumStatusLicitacao
    {
        Indefinido = 0,
        [Description("EM ABERTO")]
        EmAberto = 1,
        [Description("EM ANDAMENTO")]
        EmAndamento = 2,
        [Description("ENCERRADA")]
        Encerrada = 3,
        [Description("REVOGADA")]
        Revogada = 4
    }
}
