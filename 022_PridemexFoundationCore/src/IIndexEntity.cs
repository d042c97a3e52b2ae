using System;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface para uso de entidades que possuem chave composta que utilizam índice numérico auto incremental.
    /// </summary>
    public interface IIndexEntity
    {
        /// <summary>
        /// Numeric part of a composite key, auto-incremented within its group.
        /// </summary>
        int Index { get; set; }
    }
}
