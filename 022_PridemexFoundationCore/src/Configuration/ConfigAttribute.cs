using System;

namespace Pridemex.Foundation.Core.Configuration
{
	/// <summary>
	/// Atributo de apoio para identificar a classe de configuração.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConfigAttribute : Attribute
	{
		private readonly string _name;

		/// <summary>
		/// Cria uma nova instancia deste atributo.
		/// </summary>
		/// <param name="name">Nome de identificação deste atributo.</param>
		public ConfigAttribute(string name)
		{
			_name = name;
		}

		/// <summary>
		/// Nome de identificação deste atributo.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}
	}

	/// <summary>
	/// Atributo de apoio para identificar a propriedade da classe de configuração a ser salva ou lida.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class ConfigKeyAttribute : Attribute
	{
		private readonly string _name;

		/// <summary>
		/// Cria uma nova instancia deste atributo.
		/// </summary>
		/// <param name="name">Nome de identificação deste atributo.</param>
		public ConfigKeyAttribute(string name)
		{
			_name = name;
		}

		/// <summary>
		/// Nome de identificação deste atributo.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}
	}

	/// <summary>
	/// Atributo de apoio para identificar se a propriedade da classe de configuração é encriptada.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class ConfigEncryptedAttribute : Attribute
	{
		/// <summary>
		/// Cria uma nova instancia deste atributo.
		/// </summary>
		public ConfigEncryptedAttribute()
		{

		}
	}
    
}
