using System;

namespace Pridemex.Foundation.Core {
    /// <summary>
    /// Atributo para definir a máscara de valor do Enum
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class MascaraAttribute : Attribute {

        /// <summary>
        /// Holds a format string for the enum field's value; reading it is up to the caller.
        /// </summary>
        private string _formato;

        /// <summary>
        /// Inicializa a instância da classe <see cref="MascaraAttribute"/>
        /// </summary>
        /// <param name="formato"></param>
        public MascaraAttribute(string formato) {
            _formato = formato;
        }

        /// <summary>
        /// Fórmato da máscara do campo
        /// </summary>
        public string Formato {
            get { return _formato; }
        }

    }
}
