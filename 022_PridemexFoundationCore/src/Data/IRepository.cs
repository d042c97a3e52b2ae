namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface de padrão Repositório.
    /// </summary>
    /// <typeparam name="T">Entidade</typeparam>
    public interface IRepository<T>
    {
        /// <summary>
        /// Salvar.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        int Salvar(T e);

        /// <summary>
        /// Insere
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        T Inserir(T e);

        /// <summary>
        /// Inserir entidades em uma coleção.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        void InserirColecao(System.Collections.Generic.IList<T> e);

        /// <summary>
        /// Altera
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        T Alterar(T e);

        /// <summary>
        /// Exclui
        /// </summary>
        /// <param name="id"></param>
        void Excluir(int id);

        /// <summary>
        /// Obtém pelo identificador.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        T Obter(int id);

        /// <summary>
        /// Lista todas entidades.
        /// </summary>
        /// <returns></returns>
        System.Collections.Generic.IList<T> Listar();

        /// <summary>
        /// Lista paginado.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        IObjectDataList<T> ListarPaginado(IObjectDataList obj);

        /// <summary>
        /// Restaura entidade.
        /// </summary>
        /// <param name="e"></param>
        void Restaurar(T e);
    }
}
