using System;
using System.Resources;

namespace Pridemex.Framework.Base
{
    /// <summary>
    /// Singleton que estende <see cref="ResourceManager"/> 
    /// tornando a classe Generica. (public ConfigurationResource()
    /// { base(Strings); }) <p/>. Usar como base para 
    /// <see cref="MensagemResource"/><p/>
    /// Utilitario para chamada de mensagens (*.resx)
    /// </summary>
    public class _MensagemResourceManager : ResourceManager
    {

        /// <summary>
        /// Instancia estatica usada para singleton
        /// </summary>
        private static MensagemResource instance = null;

        /// <summary>
        /// The type passed in sets the resource base name and the assembly to read from.
        /// </summary>
        public _MensagemResourceManager(Type t)
            : base(t)
        { 
        }

        /// <summary>
        /// Reservado, nao usar! (caso a funcao crie uma instancia de cada 
        /// chamada estraria utilizando mais memoria)
        /// Singleton, carrega e salva a instancia da classe.
        /// Lembrar de criar o Resource do tipo do resx.
        /// Ver exemplo da classe <see cref="Strings"/>
        /// </summary>
        protected static MensagemResource Instance
        {
            get
            {
                // Lazily creates a single instance that is always bound to Strings. Concurrent
                // first calls can create more than one, and the last one stored wins.
                return instance ?? (instance = new MensagemResource(typeof(Strings)));
            }
        }

    }
}
