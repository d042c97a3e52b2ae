using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core {
    /// <summary>
    /// Classe base para Global
    /// </summary>
    public class GlobalFactory : BaseGlobalFactory, IGlobalFactory {
        /// <summary>
        /// Global
        /// </summary>
        private static GlobalState _global;

        /// <summary>
        /// Inicializa a instância da classe <see cref="GlobalFactory"/> 
        /// </summary>
        public GlobalFactory() {
            // The state is static, so creating any new factory replaces the GlobalState shared by
            // every instance.
            _global = new GlobalState();
        }

        /// <summary>
        /// Recupear o Global
        /// </summary>
        protected override GlobalState GetGlobalInternal() {
            return _global;
        }

        /// <summary>
        /// Limpar o Global
        /// </summary>
        protected override void DisposeInternal() {
            // Clears the entries but keeps the same instance, so references held elsewhere see an
            // empty state.
            _global.Clear();
        }

    }
}
