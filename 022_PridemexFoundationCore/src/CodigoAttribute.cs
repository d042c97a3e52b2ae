using System;

namespace Pridemex.Foundation.Core {
    /// <summary>
    /// Atributo para definir o identificador de um Enum
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class CodigoAttribute : Attribute {

        /// <summary>
        /// The type is object, so the code can be any constant an attribute argument allows.
        /// </summary>
        private object _codigo;

        /// <summary>
        /// Inicializa a instância da classe <see cref="CodigoAttribute"/>
        /// </summary>
        /// <param name="codigo">Código</param>
        public CodigoAttribute(object codigo) {
            _codigo = codigo;
        }

        /// <summary>
        /// Código
        /// </summary>
        public object Codigo {
            get { return _codigo; }
        }

    }
}
