using System;


namespace Pridemex.Framework.Base.Atributos.Entidade
{
	/// <summary>
	/// atributo que faz o prefixo do método.
	/// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
  public sealed class Entidade : System.Attribute
  {
    #region atributo

    private readonly string prefixo;
    private readonly string nomeEntidade;
    private readonly string chavePrimaria;
    private readonly bool autoIncremento;
    private readonly bool isGuid;

    #endregion

    #region construtores

    // prefixo, chave primário, autoincremento.
    public Entidade(string prefixo, string chavePrimaria, bool autoIncrementoo)
		{
			this.prefixo = prefixo;
			this.chavePrimaria = chavePrimaria;
			this.autoIncremento = autoIncrementoo;
		}

		// prefixo, chave primário, autoincremento.
    public Entidade(string prefixo, string chavePrimaria, bool autoIncrementoo, bool isGuid)
		{
			this.prefixo = prefixo;
			this.chavePrimaria = chavePrimaria;
			this.autoIncremento = autoIncrementoo;
      this.isGuid = isGuid;
		}

    // prefixo, chave primário, autoincremento.
    public Entidade(string prefixo, string nomeEntidade, string chavePrimaria, bool autoIncrementoo, bool isGuid)
    {
      this.prefixo = prefixo;
      this.nomeEntidade = nomeEntidade;
      this.chavePrimaria = chavePrimaria;
      this.autoIncremento = autoIncrementoo;
      this.isGuid = isGuid;
    }
    // prefixo, chave primário, autoincremento.
    public Entidade(string prefixo, string nomeEntidade, string chavePrimaria, bool autoIncrementoo)
    {
      this.prefixo = prefixo;
      this.nomeEntidade = nomeEntidade;
      this.chavePrimaria = chavePrimaria;
      this.autoIncremento = autoIncrementoo;
    }

    #endregion

    #region Property

    /// <summary>
    /// Recupera o Prefixo.
    /// </summary>
    public string Prefixo { get { return prefixo; } }

    /// <summary>
    /// Recupera a NomeEntidade.
    /// </summary>
    public string NomeEntidade { get { return nomeEntidade; } }

    /// <summary>
    /// Recupera a ChavePrimaria.
    /// </summary>
    public string ChavePrimaria { get { return chavePrimaria; } }

    /// <summary>
    /// Recupera a AutoIncremento.
    /// </summary>
    public bool AutoIncremento { get { return autoIncremento; } }

    /// <summary>
    /// Recupera a IsGuid.
    /// </summary>
    public bool IsGuid { get { return isGuid; } }
    
    #endregion

  }
}
