using System.Collections.Generic;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de negócio para um Objeto de Valor do tipo T.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IReadBusiness<T> : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Obtém um Objeto de Valor pelo seu identificador.
        /// </summary>
        /// <param name="id"></param>
        T Obter(int id);

        /// <summary>
        /// Obtém uma Lista de Objetos de Valor.
        /// </summary>
        IList<T> Listar();
    }
}
