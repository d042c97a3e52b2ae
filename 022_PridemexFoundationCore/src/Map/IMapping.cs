namespace Pridemex.Foundation.Core.Map
{
    public interface IMapping<in TSource, TTarget> : IMapping
    {
        /// <summary>
        /// Maps source onto the given target and returns the target.
        /// </summary>
        TTarget Map(TSource source, TTarget target);
    }

    /// <summary>
    /// Marks a mapping of any source and target.
    /// </summary>
    public interface IMapping
    {
    }
}
