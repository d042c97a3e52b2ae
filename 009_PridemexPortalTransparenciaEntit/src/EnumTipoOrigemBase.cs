namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// enum para o tipo de origem da base de dados
    /// </summary>
    public enum EnumTipoOrigemBase
    {
        /// <summary>
        /// Zero is the default of an unset field, so it stands for an origin not yet chosen.
        /// </summary>
        Indefinido = 0,
        Sql = 1,
        FireBird = 2,
        Integrado = 3,
    }
}
