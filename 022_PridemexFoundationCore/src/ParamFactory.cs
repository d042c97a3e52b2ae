namespace Pridemex.Foundation.Core
{
    using Pridemex.NewFramework;
    using Pridemex.Foundation.Core.Param;
    using System.Collections.Generic;

    /// <summary>
    /// Classe responsável por gerenciar os parâmetros do módulo atual.
    /// Observações:
    /// - Os parâmetros do módulo devem estar apenas para leitura, não é permitido atribuir-los.
    /// </summary>
    public class ParamFactory : IParamFactory
    {
        /// <summary>
        /// Parâmetros.
        /// </summary>
        private readonly Dictionary<string, object> _params;

        /// <summary>
        /// Inicializa uma nova instância.
        /// </summary>
        public ParamFactory()
        {
            _params = new Dictionary<string, object>();
        }

        /// <summary>
        /// Obtém os parâmetros.
        /// </summary>
        protected Dictionary<string, object> Parameters
        {
            // Subclasses reach the same dictionary through this property, so the virtual members
            // can be overridden without extra storage.
            get { return _params; }
        }

        /// <summary>
        /// Obtém a fábrica atual ou uma nova instância.
        /// </summary>
        public static IParamFactory Current
        {
            // Without a registration, every read returns a new, empty factory, so parameters added
            // through it are lost on the next read.
            get { return IoC.TryResolve<IParamFactory>() ?? new ParamFactory(); }
        }

        /// <summary>
        /// Obtém o parâmetro.
        /// </summary>
        /// <param name="name">Nome.</param>
        /// <returns>Valor do parâmetro.</returns>
        public virtual object GetParam(string name)
        {
            // A missing name returns the lookup's default instead of throwing.
            return Parameters.TryGetValue(name);
        }

        /// <summary>
        /// Determina se o parâmetro existe.
        /// </summary>
        /// <param name="name">Nome.</param>
        /// <returns>Sim caso exista, caso contrário não.</returns>
        public virtual bool HasParam(string name)
        {
            return Parameters.ContainsKey(name);
        }

        /// <summary>
        /// Adiciona o parâmetro.
        /// </summary>
        /// <param name="name">Nome.</param>
        /// <param name="value">Valor.</param>
        public virtual void AddParam(string name, object value)
        {
            // Adding an existing name replaces its value rather than failing.
            Parameters.TrySetValue(name, value);
        }
    }
}
