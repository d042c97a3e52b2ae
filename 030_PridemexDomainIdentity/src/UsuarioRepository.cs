/*
 * Stores and reads users for the identity domain, on top of the generic EntityRepository. Saving
 * writes the user first and then its group links with the returned id. Deleting removes group
 * links and user rules before the user row. Lookups by login or e-mail ignore case, and both the
 * admin check and the system-access check start from the login lookup. The access check also asks
 * the injected rule repository.
 */
namespace Pridemex.Domain.Identity
{
    using System.Collections.Generic;
    using System.Linq;

    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Data;
    using Pridemex.Foundation.Identity;

    using Pridemex.NewFramework;


    /// <summary>
    /// Repositorio para usuario
    /// </summary>
    public class UsuarioRepository : EntityRepository<Usuario>, IUsuarioRepository, IUsuarioLogadoMaker
    {
        /// <summary>
        /// Rule repository, used only by HasAcessoSistema to list rules per system and per user.
        /// </summary>
        private readonly IRegraRepository _repRegra;

        public UsuarioRepository(IRegraRepository repRegra)
        {
            this._repRegra = repRegra;
        }

        /// <summary>
        /// Salvar usuario
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public override int Salvar(Usuario e)
        {
            var retorno = base.Salvar(e);

            // Group links are written only after base.Salvar, because each one needs the id it
            // returns; one Commit then covers all of them.
            if (e.Grupos.HasItems())
            {
                foreach (var ug in e.Grupos)
                {
                    ug.IdUsuario = retorno;
                    this.Set<UsuarioGrupo>().Save(ug);
                }

                this.Commit();
            }

            return retorno;
        }

        /// <summary>
        /// Salvar senha do usuario
        /// </summary>
        /// <param name="e"></param>
        public void SalvarSenha(UsuarioSenha e)
        {
            // Each call adds a new history row rather than updating one, and ListarHistoricoSenha
            // later reads these rows back.
            this.Set<UsuarioSenha>().Add(e);
            this.Commit();
        }

        /// <summary>
        /// Salvar config do usuario
        /// </summary>
        /// <param name="e"></param>
        public void SalvarConfig(IUsuarioConfig e)
        { }

        /// <summary>
        /// Excluir usuario
        /// </summary>
        /// <param name="id"></param>
        public override void Excluir(int id)
        {
            var usuario = this.Obter(id);
            // Copied to a list so that removing links does not change the collection being looped
            // over.
            var grupos = usuario.Grupos.ToList();
            foreach (var ug in grupos)
            {
                this.Set<UsuarioGrupo>().Remove(ug.Id);
            }

            // User-rule rows are removed as well, before the user itself is deleted in
            // base.Excluir.
            var regras = this.Set<UsuarioRegra>().Query(x => x.IdUsuario == id);
            foreach (var regra in regras)
            {
                this.Set<UsuarioRegra>().Remove(regra.Id);
            }

            base.Excluir(id);
        }

        /// <summary>
        /// Obter usuario por login
        /// </summary>
        /// <param name="login"></param>
        /// <returns></returns>
        public Usuario ObterPorLogin(string login)
        {
            // Case-insensitive match, so "ADMIN" finds a user stored as "admin"; returns null when
            // nothing matches.
            return this.Query(x => string.Compare(x.Login, login, true) == 0, false).FirstOrDefault();
        }

        /// <summary>
        /// Obter usuario por email
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public Usuario ObterPorEmail(string email)
        {
            return this.Query(x => string.Compare(x.Email, email, true) == 0, false).FirstOrDefault();
        }

        /// <summary>
        /// Verifica se um usuario eh administrador
        /// </summary>
        /// <param name="login"></param>
        /// <returns></returns>
        public bool IsAdminLogin(string login)
        {
            var usuario = this.ObterPorLogin(login);

            // An unknown login counts as not admin.
            if (usuario.IsNotNull())
            {
                // A user is admin either directly or through any group flagged IsAdmin.
                return usuario.IsAdmin || usuario.Grupos.Any(x => x.Grupo.IsAdmin);
            }
            return false;
        }

        /// <summary>
        /// Verifica se o usuario tem acesso ao sistema informado
        /// </summary>
        public bool HasAcessoSistema(Usuario usuario, EnumSistema sistema)
        {
            // Access starts as granted and is denied only by the rule check below.
            var retorno = true;

            if (!this.IsAdminLogin(usuario.Login))
            {
                // A screen of this system shown to everyone, with no rule attached, opens the
                // system to any user.
                var hasTela = this.Set<Tela>().Query(x => x.Sistema == sistema && x.Exibicao == EnumTipoAcesso.Todos && x.ExibicaoAtual == EnumTipoAcesso.Todos && x.IdRegra == null).Any();

                if (!hasTela)
                {
                    var regras = this._repRegra.ListarPorSistema(sistema);

                    // A system without rules stays open. With rules, the user needs at least one
                    // applied rule; for example, two assigned rules both with IsAplicado false
                    // means no access.
                    if (regras.Any())
                    {
                        retorno = this._repRegra.ListarPorUsuario(usuario.Id, sistema).Any(x => x.IsAplicado);
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Lista o historico de senha do usuario
        /// </summary>
        public IList<string> ListarHistoricoSenha(int idUsuario, int qtd)
        {
            // Newest first, at most qtd stored Senha values; qtd 0 gives an empty list.
            return this.Set<UsuarioSenha>().Query(x => x.IdUsuario == idUsuario).OrderByDescending(x => x.Data).Take(qtd).Select(x => x.Senha).ToList();
        }

        /// <summary>
        /// Cria usuario Logado
        /// </summary>
        /// <param name="usuario"></param>
        /// <returns></returns>
        public UsuarioLogado Criar(Usuario usuario)
        {
            return new UsuarioLogado(usuario);
        }

        public IObjectDataList ListarPaginadoContract(IObjectDataList obj)
        {
            // Passes the whole, unfiltered user query to ToObjectDataList together with obj, for
            // UsuarioContract.
            return this.Query().ToObjectDataList<UsuarioContract>(obj);
        }
    }
}
