namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// A facade: AutoResult records its methods' messages through IBuilderResult.
    /// </summary>
    public interface IFacade : IBuilderResult, IResultBag<Result>
    {
    }
}
