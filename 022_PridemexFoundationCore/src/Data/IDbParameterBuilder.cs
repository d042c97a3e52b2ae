using System.Data.Common;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface responsável pelo Serviço de Construção de Parametros para criação de comandos customizados.
    /// </summary>
    public interface IDbParameterBuilder
    {
        /// <summary>
        /// Cria um parâmetro de acordo com o tipo de banco de dados.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        DbParameter GetParameter(string name, object value);
    }
}
