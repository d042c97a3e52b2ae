namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// enum para o tipo de origem da consulta.
    /// </summary>
    public enum EnumTipoOrigemConsulta
    {
        /// <summary>
        /// Zero marks an unset origin, as an uninitialised field of this type reads 0.
        /// </summary>
        Indefinido = 0,
        Consulta = 1,
        ConsultaFiltro = 2,
    }
}
