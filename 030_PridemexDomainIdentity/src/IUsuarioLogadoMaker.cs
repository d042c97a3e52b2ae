namespace Pridemex.Domain.Identity
{
    using Pridemex.Domain.Entities;


    public interface IUsuarioLogadoMaker
    {
        /// <summary>
        /// Cria um usuario logado
        /// </summary>
        /// <param name="usuario"></param>
        /// <returns></returns>
        UsuarioLogado Criar(Usuario usuario);
    }
}
