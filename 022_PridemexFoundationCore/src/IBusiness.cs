namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// A business object: collects its errors and messages in its Resultado.
    /// </summary>
    public interface IBusiness : IBuilderResult, IResultBag<Result>, IGlobalBag
    {
    }
}
