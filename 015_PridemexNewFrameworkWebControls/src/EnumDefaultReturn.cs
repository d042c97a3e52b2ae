using System.Web.UI;

using Pridemex.NewFramework;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Indica o resultado do método Search()
    /// quando não é encontrado nenhum resultado.
    /// </summary>
    public enum EnumDefaultReturn
    {
        /// <summary>
        /// Retorna uma coleção vazia
        /// </summary>
        Empty,
        /// <summary>
        /// Retorna toda a coleção
        /// </summary>
        All
    }
}
