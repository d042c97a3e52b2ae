namespace Pridemex.Foundation.Core
{
    public interface IGlobalBag<TGlobal>
    {
        /// <summary>
        /// Read-only access to the shared global state of type TGlobal.
        /// </summary>
        TGlobal Global { get; }
    }

    /// <summary>
    /// A holder of the application's GlobalState.
    /// </summary>
    public interface IGlobalBag : IGlobalBag<GlobalState>
    {
    }
}
