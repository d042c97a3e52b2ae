using System;

namespace Pridemex.Foundation.Core {
    /// <summary>
    /// Atributo para definir a Sigla de um Enum
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SiglaAttribute : Attribute {

        /// <summary>
        /// The empty default is always overwritten by the constructor argument, which may be null.
        /// </summary>
        private string _sigla = string.Empty;

        /// <summary>
        /// Inicializa a instância da classe <see cref="SiglaAttribute"/>
        /// </summary>
        /// <param name="sigla"></param>
        public SiglaAttribute(string sigla) {
            _sigla = sigla;
        }

        /// <summary>
        /// Sigla do campo
        /// </summary>
        public string Sigla {
            get { return _sigla; }
        }

    }
}
