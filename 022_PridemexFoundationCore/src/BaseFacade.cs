/*
 * Gives each facade its own BuilderResult, created in the constructor, and passes errors and
 * messages added through the public methods to it; Resultado reads that builder's Result, and
 * Global returns GlobalState.Current.
 */
using System;

namespace Pridemex.Foundation.Core {
    public abstract class BaseFacade : IFacade {

        private readonly BuilderResult _buildResult;

        protected BaseFacade() {
            _buildResult = new BuilderResult();
        }

        protected BuilderResult BuildResult {
            get { return _buildResult; }
        }

        public GlobalState Global {
            get { return GlobalState.Current; }
        }

        public Result Resultado {
            get { return _buildResult.Resultado; }
        }

        public void AddErro(Exception ex) {
            BuildResult.AddErro(ex);
        }

        public void AddMensagem(EnumTipoResultado tipo, string mensagem) {
            BuildResult.AddMensagem(tipo, mensagem);
        }

    }
}
