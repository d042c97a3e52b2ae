namespace Pridemex.Foundation.Core
{
    using Pridemex.NewFramework;

    /// <summary>
    /// Auxiliar ded variáveis globais.
    /// </summary>
    public static class GlobalHelper
    {
        /// <summary>
        ///  Obtém a instância atual de variáveis globais.
        /// </summary>
        internal static GlobalState GetGlobal()
        {
            // With no registered factory, each call gets a new empty GlobalState, so values set
            // through TrySetValue are not kept between calls.
            var factory = IoC.TryResolve<IGlobalFactory>();

            if (factory.IsNotNull())
            {
                return factory.GetGlobal();
            }

            return new GlobalState();
        }

        /// <summary>
        /// Define o valor da variável.
        /// </summary>
        /// <param name="key">Chave.</param>
        /// <param name="value">Valor.</param>
        public static void TrySetValue(string key, object value)
        {
            GetGlobal().TrySetValue(key, value);
        }

        /// <summary>
        /// Retorna o valor da variável.
        /// </summary>
        /// <param name="key">Chave.</param>
        /// <returns>Valor armazenado global.</returns>
        public static object TryGetValue(string key)
        {
            return GetGlobal().TryGetValue(key);
        }

        /// <summary>
        /// Retorna o valor da variável.
        /// </summary>
        /// <typeparam name="T">Tipo de variável.</typeparam>
        /// <param name="key">Chave.</param>
        /// <returns>Valor armazenado global.</returns>
        public static T GetOrDefault<T>(string key)
        {
            // A missing key gives a null value, which ConvertTo turns into the default of T.
            return TryGetValue(key).ConvertTo<T>();
        }

        /// <summary>
        /// Retorna o valor da variável.
        /// </summary>
        /// <typeparam name="T">Tipo de variável.</typeparam>
        /// <param name="key">Chave.</param>
        /// <param name="defaultValue">Valor padrão.</param>
        /// <returns>Valor armazenado global.</returns>
        public static T GetOrDefault<T>(string key, T defaultValue)
        {
            return TryGetValue(key).ConvertTo<T>(defaultValue);
        }

        /// <summary>
        /// libera a variável global.
        /// </summary>
        public static void Dispose()
        {
            // Only a registered factory is disposed; the fallback GlobalState instances are never
            // shared, so there is nothing to release.
            var factory = IoC.TryResolve<IGlobalFactory>();

            if (factory.IsNotNull())
            {
                factory.Dispose();
            }
        }

        /// <summary>
        /// Junta os valores de uma coleção de variável global.
        /// </summary>
        /// <param name="value">Variável de destino.</param>
        /// <param name="other">Coleção de origem.</param>
        public static void Join(this IGlobalState value, IGlobalState other)
        {
            // A null source leaves the target unchanged; on duplicate keys the source value
            // replaces the target's.
            if (other.IsNotNull())
            {
                foreach (var item in other)
                {
                    value.TrySetValue(item.Key, item.Value);
                }
            }
        }
    }
}
