namespace Pridemex.Foundation.Core.Configuration
{
    /// <summary>
    /// Interface de serviço de Leitura de Configuração.
    /// </summary>
    /// <typeparam name="T">Tipo da Configuração</typeparam>
    public interface IConfigFactory<out T>
    {
        /// <summary>
        /// Método para obter uma configuração pelo seu tipo específico.
        /// </summary>
        /// <param name="orderTypes"></param>
        /// <returns></returns>
        T GetConfig(params EnumConfigType[] orderTypes);

        /// <summary>
        /// Método para obter uma configuração pelo seu tipo específico.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="orderTypes"></param>
        /// <returns></returns>
        T GetConfig(string key, params EnumConfigType[] orderTypes);
    }
}
