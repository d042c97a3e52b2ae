using System.Collections.Generic;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface que para informar parâmetros de listagem de objeto paginado para a view.
    /// </summary>
    public interface IObjectDataList
    {
        /// <summary>
        /// Colunas da View.
        /// </summary>
        DataColumn[] Columns { get; set; }
        /// <summary>
        /// Informações da paginação da View.
        /// </summary>
        DataPagination Pagination { get; set; }
        /// <summary>
        /// Filtros que serão exibidos na interface de paginação e que serão utilizados na consulta do DataSource.
        /// </summary>
        object Parameters { get; set; }
    }

    /// <summary>
    /// Interface que para informar parâmetros de listagem de objeto paginado para a view.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IObjectDataList<T> : IObjectDataList
    {
        /// <summary>
        /// Lista do objeto exibido na View.
        /// </summary>
        IList<T> DataList { get; set; }
    }
}
