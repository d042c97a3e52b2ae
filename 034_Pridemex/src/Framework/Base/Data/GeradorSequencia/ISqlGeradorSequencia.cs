using Pridemex.Framework.Base.Data.QueryBuilder;

namespace Pridemex.Framework.Base.Data.GeradorSequencia
{
  /// <summary>
  /// Interface para através do banco físico gerar o codigo seqüencial.
  /// </summary>
  public interface ISqlGeradorSequencia
  {
		/// <summary>
		/// Método para adcionar os Parâmetros colocado no AdicionaCommandParametros.
		/// </summary>
		/// <param name="qb"></param>
		/// <param name="item">Objeto que terá o código seqüencial gerado.</param>
		/// <param name="coluna">Coluna do banco de dados que conterá o valor gerado</param>
		/// <returns></returns>
		string GetSequenciaCommand(QueryBuilder.QueryBuilder qb, object item, string coluna, string paramAtrib, params string[] colunasDependentes);
	}

}
