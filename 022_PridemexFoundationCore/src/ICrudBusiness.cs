namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de negócio para um Objeto de Valor do tipo T.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ICrudBusiness<T> : IReadBusiness<T>
    {
        /// <summary>
        /// Salva uma entidade.
        /// </summary>
        /// <param name="e"></param>
        void Salvar(T e);

        /// <summary>
        /// Exclui uma entidade por meio de seu identificador.
        /// </summary>
        /// <param name="id"></param>
        void Excluir(int id);
    }
}
