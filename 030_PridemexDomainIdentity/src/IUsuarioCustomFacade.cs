namespace Pridemex.Domain.Identity
{
    using Pridemex.Foundation.Core;


    /// <summary>
    /// Interface para facade do usuario customizado
    /// </summary>
    public interface IUsuarioCustomFacade : IFacade, IResultBag<Result>
    {
        /// <summary>
        /// Salvar o usuario
        /// </summary>
        /// <param name="e"></param>
        void Salvar(IUsuarioCustom e);
    }
}
