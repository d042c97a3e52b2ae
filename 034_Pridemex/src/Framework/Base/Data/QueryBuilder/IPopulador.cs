using System.Data.Common;
using Pridemex.Framework.Util;
using System.Data;

namespace Pridemex.Framework.Base.Data.QueryBuilder
{
  /// <summary>
  /// Interface.
  /// </summary>
  public interface IPopulador
  {
    /// <summary>
    /// Método para popular um objeto.
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="dr"></param>
    void Popular(object obj, IDataReader dr);

    /// <summary>
    /// Método para popular um objeto.
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="dr"></param>
    /// <param name="hasClassName"></param>
    void Popular(object obj, IDataReader dr, bool hasClassName);

    /// <summary>
    /// Método para popular um Objeto .
    /// </summary>
    /// <param name="_ClassTableO">Objeto a popular.</param>
    /// <param name="_ClassTableD">Objeto de onde vai informações.</param>
    void Popular(object _ClassTableO, object _ClassTableD);
  }
}
