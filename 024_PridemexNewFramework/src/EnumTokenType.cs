namespace Pridemex.NewFramework
{
    public enum EnumTokenType
    {
        /// <summary>
        /// Values run from zero in declaration order, so reordering changes stored values.
        /// </summary>
        Nivel1,
        Nivel2,
        Nivel3,
        Nivel4
    }
}
