using System.Collections.Generic;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core {
    /// <summary>
    /// Classe base Fábrica de GlobalState
    /// </summary>
    public abstract class BaseGlobalFactory : IGlobalFactory {
        /// <summary>
        /// Primeira inicialização do GlobalState
        /// </summary>
        private bool _isNew = true;

        /// <summary>
        /// Implementação da contrução do GlobalState
        /// </summary>
        protected abstract GlobalState GetGlobalInternal();

        /// <summary>
        /// Implementação da limpeza do GlobalState
        /// </summary>
        protected abstract void DisposeInternal();

        /// <summary>
        /// Inicializa a instância da classe <see cref="BaseGlobalFactory"/>
        /// </summary>
        public BaseGlobalFactory() {
        }

        /// <summary>
        /// Recupera o GlobalState
        /// </summary>
        /// <returns></returns>
        public GlobalState GetGlobal() {
            // OnInit runs on every call but invokes GlobalSetting.Init only the first time after
            // creation or Dispose.
            var global = GetGlobalInternal();
            OnInit(global);
            return global;
        }

        /// <summary>
        /// Limpa o GlobalState
        /// </summary>
        public void Dispose() {
            DisposeInternal();
            // Próxima inicialização do GlobalState, inicializa o GlobalSetting.Init
            _isNew = true;
        }

        /// <summary>
        /// Inicializa o Global de acordo com a configuração do GlobalSetting.Init
        /// </summary>
        /// <param name="args">Argumentos do GlobalState</param>
        protected void OnInit(IDictionary<string, object> args) {
            // The flag is cleared even when Init is null, so a later Init assignment is not
            // applied until Dispose.
            if (_isNew) {
                if (GlobalSetting.Init.IsNotNull()) {
                    GlobalSetting.Init.Invoke(args);
                }
                _isNew = false;
            }
        }

    }
}
