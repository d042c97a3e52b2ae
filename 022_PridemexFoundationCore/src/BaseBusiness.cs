/*
 * Base for business classes: each instance owns one BuilderResult, created in the constructor,
 * that collects errors and messages; Resultado, AddErro and AddMensagem all forward to it.
 */
using System;

namespace Pridemex.Foundation.Core
{
    public abstract class BaseBusiness : IBusiness
    {
        private readonly BuilderResult _buildResult;

        protected BaseBusiness()
        {
            _buildResult = new BuilderResult();
        }

        public BuilderResult BuildResult
        {
            get { return _buildResult; }
        }

        /// <summary>
        /// Contexto Global da aplicação
        /// </summary>
        public GlobalState Global
        {
            // Read on every access, not stored, so it reflects GlobalState.Current at call time.
            get { return GlobalState.Current; }
        }

        public Result Resultado
        {
            get { return BuildResult.Resultado; }
        }

        public void AddErro(Exception ex)
        {
            BuildResult.AddErro(ex);
        }

        public void AddMensagem(EnumTipoResultado tipo, string mensagem)
        {
            BuildResult.AddMensagem(tipo, mensagem);
        }
    }
}
