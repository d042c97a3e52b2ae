namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de fábrica do estado global.
    /// </summary>
    public interface IGlobalFactory
    {
        /// <summary>
        /// Returns the global state; Dispose releases whatever the factory holds.
        /// </summary>
        GlobalState GetGlobal();

        void Dispose();
    }
}
