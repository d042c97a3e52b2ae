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
        Nivel4,
        /// <summary>
        /// The current date and hour as digits (yyyyMMddHH) followed by the key.
        /// </summary>
        RawDate,
        /// <summary>
        /// A new random Guid.
        /// </summary>
        Guid,
        /// <summary>
        /// A Guid-shaped token hashed from the key and a new random Guid.
        /// </summary>
        GuidToken
    }
}
