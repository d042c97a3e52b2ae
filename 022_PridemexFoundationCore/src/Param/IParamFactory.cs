namespace Pridemex.Foundation.Core.Param
{
    /// <summary>
    /// Interface de Factory de um serviço de Parâmetro.
    /// </summary>
    public interface IParamFactory
    {
        /// <summary>
        /// Obter Parâmetro
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        object GetParam(string name);

        /// <summary>
        /// Verifica se Possui Parametro
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        bool HasParam(string name);

        /// <summary>
        /// Adiciona um Parâmetro
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        void AddParam(string name, object value);
    }
}
