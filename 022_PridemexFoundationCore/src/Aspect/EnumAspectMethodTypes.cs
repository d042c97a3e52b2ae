using System;

namespace Pridemex.Foundation.Core.Aspect
{
    /// <summary>
    /// OnEntry is zero, so it sets no bit: HasFlag(OnEntry) is true for every value, and in a
    /// combination it cannot be told apart from its absence.
    /// </summary>
    [Flags]
    public enum EnumAspectMethodTypes
    {
        /// <summary>
        /// Executado antes do método de acordo com o aspecto.
        /// </summary>
        OnEntry = 0,

        /// <summary>
        /// Executado quando a ação é concluída com sucesso de acordo com o aspecto.
        /// </summary>
        OnSucess = 1,

        /// <summary>
        /// Executado quando houve alguma exception no método de acordo com o aspecto.
        /// </summary>
        OnException = 2,

        /// <summary>
        /// Executado após a finalização do método de acordo com o aspecto.
        /// </summary>
        OnExit = 4
    }
}
