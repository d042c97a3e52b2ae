namespace Pridemex.NewFramework
{
    /// <summary>
    /// O valor de ErrorControl identifica a gravidade do erro.
    /// </summary>
    public enum ServiceError
    {
        /// <summary>
        /// Values are fixed explicitly, from Ignore (0) up to Critical (3).
        /// </summary>
        Ignore = 0,
        Normal = 1,
        Severe = 2,
        Critical = 3,
    }
}
