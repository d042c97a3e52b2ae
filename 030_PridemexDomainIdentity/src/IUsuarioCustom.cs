namespace Pridemex.Domain.Identity
{
    using Pridemex.Domain.Entities;

    /// <summary>
    /// Interface para criar um usuario que herde os dados do usuario logado
    /// </summary>
    public interface IUsuarioCustom
    {
        /// <summary>
        /// Usuario logado
        /// </summary>
        Usuario Usuario { get; set; }
    }
}
