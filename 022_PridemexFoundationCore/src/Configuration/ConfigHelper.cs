using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Configuration
{
	/// <summary>
	/// Metodo de apoio as configurações.
	/// </summary>
	public static class ConfigHelper
	{
		/// <summary>
		/// Escreve os dados da configuração.
		/// </summary>
		/// <typeparam name="T">Tipo de configuração a ser escrita.</typeparam>
		/// <param name="type">Unidade onde a configuração será salva.</param>
		/// <param name="config">Configuração a ser salva.</param>
		public static void Write<T>(EnumConfigType type, T config) where T : class, IConfig
		{
			var builder = IoC.TryResolve<IConfigBuilder<T>>();

			if (builder.IsNotNull())
			{
				builder.Write(type, config);
			}
		}

		/// <summary>
		/// Lê a configuração apartir das informações de origens informadas.
		/// </summary>
		/// <typeparam name="T">Tipo de configuração a ser carregada.</typeparam>
		/// <param name="orderTypes">Ordem em que as origens serão consultadas.</param>
		public static T Read<T>(params EnumConfigType[] orderTypes) where T : class, IConfig
		{
			var builder = IoC.TryResolve<IConfigBuilder<T>>();

			if (builder.IsNotNull())
			{
				return builder.Read(orderTypes);
			}

			return null;
		}

		/// <summary>
		/// Lê a configuração apartir das informações de origens informadas.
		/// </summary>
		/// <typeparam name="T">Tipo de configuração a ser carregada.</typeparam>
		/// <param name="key">Chave de pesquisa da configuração a ser carregada.</param>
		/// <param name="orderTypes">Ordem em que as origens serão consultadas.</param>
		public static T Read<T>(string key, params EnumConfigType[] orderTypes) where T : class, IConfig
		{
			var builder = IoC.TryResolve<IConfigBuilder<T>>();

			if (builder.IsNotNull())
			{
				return builder.Read(key, orderTypes);
			}

			return null;
		}

		/// <summary>
		/// Obtém a configuração ativa se não cria uma nova instancia da configuração.
		/// </summary>
		/// <typeparam name="T">Tipo de configuração a ser carregada.</typeparam>
		/// <param name="orderTypes">Ordem em que as origens serão consultadas.</param>
		public static T GetOrDefault<T>(params EnumConfigType[] orderTypes) where T : class, IConfig
		{
			T result = null;

			// Tenta obter a factory que contem a configuração carregada.
			var factory = IoC.TryResolve<IConfigFactory<T>>();

			// Se encontrou vai no storage buscar a configuração atual.
			if (factory.IsNotNull())
			{
				result = factory.GetConfig(orderTypes);
			}

			// Se não encontrou cria uma nova instancia.
			if (result.IsNull())
			{
				result = Reflector.CreateInstance<T>();
			}

			return result;
		}

		/// <summary>
		/// Obtém a instancia da configuração do storage. Se não encontrar cria uma nova configuração.
		/// </summary>
		/// <typeparam name="T">Tipo de configuração a ser carregada.</typeparam>
		/// <param name="key">Chave de pesquisa da configuração a ser carregada.</param>
		/// <param name="orderTypes">Ordem em que as origens serão consultadas.</param>
		public static T GetOrDefault<T>(string key, params EnumConfigType[] orderTypes) where T : class, IConfig
		{
			T result = null;

			// Tenta obter a factory que contem a configuração carregada.
			var factory = IoC.TryResolve<IConfigFactory<T>>();

			// Se encontrou vai no storage buscar a configuração atual.
			if (factory.IsNotNull())
			{
				result = factory.GetConfig(key, orderTypes);
			}

			// Se não encontrou cria uma nova instancia.
			if (result.IsNull())
			{
				result = Reflector.CreateInstance<T>();
			}

			return result;
		}


		/// <summary>
		/// Obtém o nome da configuração da instancia passado.
		/// </summary>
		/// <param name="value">Intancia de uma configuração.</param>
		internal static string GetConfigName(this object value)
		{
			string name = string.Empty;

			if (value.IsNotNull())
			{
				var attribute = value.GetAttribute<ConfigAttribute>();

				if (attribute.IsNotNull())
				{
					name = attribute.Name;
				}
			}

			return name;
		}

		/// <summary>
		/// Obtém o nome da chave de configuração da instancia passado.
		/// </summary>
		/// <param name="value">Intancia de uma configuração.</param>
		internal static string GetConfigKeyName(this object value)
		{
			string name = string.Empty;

			if (value.IsNotNull())
			{
				var attribute = value.GetAttribute<ConfigKeyAttribute>();

				if (attribute.IsNotNull())
				{
					name = attribute.Name;
				}
			}

			return name;
		}
	}
}
