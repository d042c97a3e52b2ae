namespace Pridemex.Foundation.Core.Configuration
{
    /// <summary>
    /// Interface de Config.
    /// </summary>
    public interface IConfigBuilder<T> where T : class, IConfig
    {
        /// <summary>
        /// Método genérico de leitura de configuração
        /// </summary>
        /// <param name="orderTypes"></param>
        /// <returns></returns>
        T Read(params EnumConfigType[] orderTypes);

        /// <summary>
        /// Método genérico de leitura de configuração
        /// </summary>
        /// <param name="key"></param>
        /// <param name="orderTypes"></param>
        /// <returns></returns>
        T Read(string key, params EnumConfigType[] orderTypes);

        /// <summary>
        /// Método genérico de escrita de parâmentros.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        void Write(EnumConfigType type, T config);
    }
}
