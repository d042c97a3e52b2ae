using System.Collections.Generic;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Configuration
{
	/// <summary>
	/// Fabrica de configuração.
	/// </summary>
	/// <typeparam name="T">Tipo de configuração a ser carregada.</typeparam>
	public class ConfigFactory<T> : IConfigFactory<T>
		where T : class, IConfig
	{
		private Dictionary<string, T> values;

		#region Construtores.

		/// <summary>
		/// Construtor Padrão.
		/// </summary>
		public ConfigFactory()
		{
			values = new Dictionary<string, T>();
		}

		#endregion

		#region Metodos Publicos.

		/// <summary>
		/// Recupera uma instancia da configuração armazenada.
		/// </summary>
		/// <param name="orderTypes">Ordem em que as origens serão consultadas.</param>
		public virtual T GetConfig(params EnumConfigType[] orderTypes)
		{
			return GetConfig(string.Empty, orderTypes);
		}

		/// <summary>
		/// Recupera uma instancia da configuração armazenada.
		/// </summary>
		/// <param name="key">Chave de pesquisa da configuração a ser carregada.</param>
		/// <param name="orderTypes">Ordem em que as origens serão consultadas.</param>
		public T GetConfig(string key, params EnumConfigType[] orderTypes)
		{
			var config = values.TryGetValue(key);

			// Se não existe dentro do cache.
			if (config.IsEmpty())
			{
				// Carrega a configuração.
				config = ConfigHelper.Read<T>(key, orderTypes);

				// Se encontrou troca a informação no cache.
				if (config.IsNotEmpty())
				{
					values.TrySetValue(key, config);
				}
			}

			return config;
		}

		#endregion
	}
}
