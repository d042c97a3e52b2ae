using System;
using System.Collections.Generic;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de item de máscara.
    /// </summary>
    public interface IMaskItem
    {
        /// <summary>
        /// Position of this item in the mask; items are ordered by it.
        /// </summary>
        int Index { get; set; }

        string Separador { get; set; }

        string Formato { get; set; }
    }

    /// <summary>
    /// Mask item that also carries a name and the value it formats.
    /// </summary>
    public interface IMaskValueItem : IMaskItem
    {
        string Nome { get; set; }

        string Valor { get; set; }
    }

    /// <summary>
    /// Interface de Máscara
    /// </summary>
    public interface IMask<T> where T : IMaskItem
    {
        /// <summary>
        /// Items that compose the mask, each with separator and format.
        /// </summary>
        ICollection<T> Itens { get; set; }
    }
}
