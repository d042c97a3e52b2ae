using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridemex.Foundation.Core {
    /// <summary>
    /// Classe global do framework
    /// <para>Armazena informações válidas durante toda execução do framework</para>
    /// </summary>
    [Serializable]
    public class GlobalState : Dictionary<string, object>, IGlobalState {

        /// <summary>
        /// Inicializa a instância da classe <see cref="GlobalState"/>
        /// </summary>
        public GlobalState() { }

        /// <summary>
        /// Inicializa a instância da classe <see cref="GlobalState"/> com os dados globais informados
        /// </summary>
        public GlobalState(IGlobalState global): base(global) { }

        /// <summary>
        /// Inicializa a instância da classe <see cref="GlobalState"/> com os dados serializados informados
        /// </summary>
        protected GlobalState(SerializationInfo info, StreamingContext context): base(info, context) { }

        /// <summary>
        /// Global Current
        /// </summary>
        public static GlobalState Current {
            // Resolved on every access, so code should not cache the value across a Dispose of the
            // factory.
            get {
                return GlobalHelper.GetGlobal();
            }
        }

    }

}
