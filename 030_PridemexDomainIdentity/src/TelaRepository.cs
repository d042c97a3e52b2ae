/*
 * Stores and reads screen records (Tela) as a tree linked by IdPai, scoped by system, where rows
 * with Sistema 0 are shared by every system. Replacing a system deletes its root screens with all
 * descendants, then walks the incoming tree depth-first, setting order, system and parent, linking
 * or creating a rule by name, and saving each node before its children. Deletion recurses the
 * other way, removing children before their parent. The menu and user-screen queries join the
 * logged-in user through groups to rule ids and filter screens by those ids and the user type.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.Domain.Core;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Identity
{
    public class TelaRepository : EntityRepository<Tela>, ITelaRepository
    {
        /// <summary>
        /// Rule repository used only by VincularRegra to look up a rule by name and, when allowed,
        /// save a new one.
        /// </summary>
        private readonly IRegraRepository _repRegra;

        public TelaRepository(IDbContextFactory dbFactory, IRegraRepository repRegra)
            : base(dbFactory)
        {
            _repRegra = repRegra;
        }

        /// <summary>
        /// Builds the rule repository on the same DbContext instance passed to the base.
        /// </summary>
        public TelaRepository(DbContext dbContext)
            : base(dbContext)
        {
            _repRegra = new RegraRepository(dbContext);
        }

        #region Query

        /// <summary>
        /// Index match: name compared ignoring case, same parent, and same system or a shared
        /// Sistema 0 row.
        /// </summary>
        public override IQueryable<Tela> WhereByIndex(Tela e)
        {
            return Query(x => String.Compare(x.Nome, e.Nome, true) == 0 && x.IdPai == e.IdPai &&
                              (x.Sistema == e.Sistema || x.Sistema == 0), false);
        }

        public override IList<Tela> QueryToList(IQueryable<Tela> query)
        {
            // Projects only the listed columns, materializes, then builds new Tela objects from
            // them; ExibicaoAtual travels through the anonymous field ExibicaoCustom, and Filhos
            // and NomeRegra are not copied.
            var list =
                query
                    .Select(x => new {
                        x.Id,
                        x.IdPai,
                        x.IdRegra,
                        x.Nome,
                        x.Titulo,
                        x.Descricao,
                        x.Caminho,
                        x.Ordem,
                        x.Sistema,
                        x.Exibicao,
                        ExibicaoCustom = x.ExibicaoAtual,
                        x.UrlIcone})
                    .ToList()
                    .Select(x => new Tela()
                    {
                        Id = x.Id,
                        IdPai = x.IdPai,
                        IdRegra = x.IdRegra,
                        Nome = x.Nome,
                        Titulo = x.Titulo,
                        Descricao = x.Descricao,
                        Caminho = x.Caminho,
                        Ordem = x.Ordem,
                        Sistema = x.Sistema,
                        Exibicao = x.Exibicao,
                        ExibicaoAtual = x.ExibicaoCustom,
                        UrlIcone = x.UrlIcone
                    })
                    .ToList();

            return list;
        }

        #endregion

        #region Salvar

        /// <summary>
        /// Saves each item as given inside one CommitSafe call, with no tree walk and no change to
        /// Sistema or IdPai.
        /// </summary>
        public void Salvar(IList<Tela> lista)
        {
            CommitSafe(() => SalvarSafe(lista));
        }

        /// <summary>
        /// Runs without its own CommitSafe, so callers supply the transaction scope.
        /// </summary>
        public void SalvarSafe(IList<Tela> lista)
        {
            foreach (Tela e in lista)
            {
                Salvar(e);
            }
        }

        /// <summary>
        /// Replaces the whole screen tree of one system inside a single CommitSafe call.
        /// </summary>
        public void Salvar(EnumSistema sistema, IList<Tela> lista, bool requerRegra)
        {
            CommitSafe(() => SalvarSafe(sistema, lista, requerRegra));
        }

        private void SalvarSafe(EnumSistema sistema, IEnumerable<Tela> lista, bool requerRegra)
        {
            // Existing roots of the system are removed first so the new tree replaces them instead
            // of being added beside them.
            ExcluirPorSistema(sistema);
            Salvar(sistema, lista, requerRegra, null);
        }

        /// <summary>
        /// Recursive: idPai is null for the top level and the saved parent's new id for each level
        /// below.
        /// </summary>
        private void Salvar(EnumSistema sistema, IEnumerable<Tela> lista, bool requerRegra, int? idPai)
        {
            foreach (Tela e in lista)
            {
                // An empty order gets the lowest free value among its siblings; with orders 1,
                // empty, empty, 3 the first empty gets 2, and because that is written back, the
                // second gets 4.
                if (e.Ordem.IsEmpty())
                {
                    e.Ordem = ObterOrdem(lista);
                }

                // Children are read before the node is saved and then walked with the id the save
                // returns.
                ICollection<Tela> filhos = e.Filhos;
                // Sistema and IdPai from the input are overwritten, so nesting in Filhos alone
                // decides the parent.
                e.Sistema = sistema;
                e.IdPai = idPai;

                // Without a rule name, IdRegra is left as supplied.
                if (e.NomeRegra.IsNotEmpty())
                {
                    VincularRegra(e, requerRegra);
                }

                // The node must be saved before its children: a child's GetIdRegraPai loads the
                // parent from the database by this id.
                int id = Salvar(e);
                e.Id = id;

                if (filhos.HasItems())
                {
                    Salvar(sistema, filhos, requerRegra, id);
                }
            }
        }

        /// <summary>
        /// Returns the smallest positive integer not used as Ordem in the list; an empty list gives
        /// 1.
        /// </summary>
        private int ObterOrdem(IEnumerable<Tela> lista)
        {
            int ordem = 1;

            while(lista.Any(x => x.Ordem == ordem))
            {
                ordem++;
            }

            return ordem;
        }

        /// <summary>
        /// Found rule is linked; if missing and requerRegra is false a new rule is created and
        /// linked; if missing and requerRegra is true, IdRegra stays unchanged.
        /// </summary>
        private void VincularRegra(Tela e, bool requerRegra)
        {
            string nome = e.NomeRegra;
            // Lookup uses e.Sistema, which Salvar sets just before this call.
            Regra regra = _repRegra.ObterPorNome(e.Sistema, nome);

            if (regra.IsNotNull())
            {
                e.IdRegra = regra.Id;
            }
            else if (!requerRegra)
            {
                regra = new Regra();
                regra.IdPai = GetIdRegraPai(e);
                regra.Sistema = e.Sistema;
                regra.Nome = nome;
                e.IdRegra = _repRegra.Salvar(regra);
            }
        }

        /// <summary>
        /// Walks up the ancestors with one query per level until a screen with a rule is found; a
        /// root without one yields null, e.g. parent without rule, grandparent with rule 7 gives 7.
        /// </summary>
        private int? GetIdRegraPai(Tela e)
        {
            if (e.IdPai.IsNull())
                return null;

            Tela pai = Query(x => x.Id == e.IdPai, false).FirstOrDefault();

            if (pai.IdRegra.IsNotNull())
                return pai.IdRegra;

            return GetIdRegraPai(pai);
        }
        #endregion

        #region Excluir

        /// <summary>
        /// Deletes the screen and all its descendants in one commit.
        /// </summary>
        public override void Excluir(int id)
        {
            CommitSafe(() => ExcluirSafe(id));
        }

        private void ExcluirSafe(int id)
        {
            Tela e = Obter(id);
            Excluir(e);
        }

        private void ExcluirPorSistema(EnumSistema sistema)
        {
            // Only roots are selected; descendants go through the recursion in Excluir.
            IQueryable<Tela> query = Query(x => x.Sistema == sistema && x.IdPai == null, false);
            ExcluirLote(query);
        }
       
        private void ExcluirLote(IEnumerable<Tela> telas)
        {
            // Materialized before the loop so deletions do not run while the query is being
            // enumerated.
            var lista = telas.ToList();
            foreach (Tela e in lista)
            {
                Excluir(e);
            }
        }

        /// <summary>
        /// Children are removed first; base.Excluir is called directly so the override, with its
        /// own CommitSafe, is not re-entered.
        /// </summary>
        private void Excluir(Tela e)
        {
            IQueryable<Tela> filhos = Query(x => x.IdPai == e.Id, false);

            if (filhos.HasItems())
            {
                ExcluirLote(filhos);
            }

            base.Excluir(e.Id);
        }
        #endregion

        #region Menu
        /// <summary>
        /// Menu entries for the logged-in user in the current system plus shared screens.
        /// </summary>
        public IList<MenuContract> ListarTelaMenu()
        {
            int idUsuario = UsuarioLogadoHelper.UsuarioLogado.Usuario.Id;
            EnumSistema sistema = DomainHelper.Sistema.Tipo;
            EnumUserType tipoUsuario = UsuarioLogadoHelper.UsuarioLogado.Tipo;

            var usuarioGrupo = Set<UsuarioGrupo>().Query(x => x.IdUsuario == idUsuario);
            var grupoUsuario = Set<GrupoUsuario>().Query().Join(usuarioGrupo, x => x.Id, x => x.IdGrupo, (x, y) => x);
            var grupoUsuarioRegra = Set<GrupoUsuarioRegra>().Query().Join(grupoUsuario, x => x.IdGrupo, x => x.Id, (x, y) => x);

            var regra = Set<Regra>().Query(x => x.Sistema == sistema || x.Sistema == 0);
            var regraGrupoUsuario = regra.Join(grupoUsuarioRegra, x => x.Id, x => x.IdRegra, (x, y) => x);
            // Ids of rules, in this system or shared, granted to any group the user belongs to.
            var idRegras = regraGrupoUsuario.Select(x => x.Id);

            var tela = Query(x => x.Sistema == sistema || x.Sistema == 0, false);

            var telaAcesso = tela.Where(x => (x.Exibicao == EnumTipoAcesso.Todos) ||
                                 (x.Exibicao == EnumTipoAcesso.Admin && tipoUsuario == EnumUserType.Admin) ||
                                 (x.Exibicao == EnumTipoAcesso.Root && tipoUsuario == EnumUserType.Root) ||
                                 (x.Exibicao == EnumTipoAcesso.Admin && (tipoUsuario == EnumUserType.Admin || tipoUsuario == EnumUserType.Root)) ||
                                 (x.Exibicao == EnumTipoAcesso.Autenticado &&
                                  ((tipoUsuario == EnumUserType.Authenticated &&
                                    (x.IdRegra == null || idRegras.Contains(x.IdRegra.Value))) || tipoUsuario == EnumUserType.Admin)));
            
            var query = telaAcesso.JoinParent(tela);

            // Path is exposed as Rota and icon URL as Icone.
            var lista =
                query
                    .Select(x => new {x.Id, x.IdPai, x.Titulo, x.Nome, x.Caminho, x.Ordem, x.UrlIcone})
                    .ToList()
                    .Select(x => new MenuContract()
                    {
                        Id = x.Id,
                        IdPai = x.IdPai,
                        Titulo = x.Titulo,
                        Nome = x.Nome,
                        Rota = x.Caminho,
                        Ordem = x.Ordem,
                        Icone = x.UrlIcone
                    })
                    .ToList();

            return lista;
        }

        /// <summary>
        /// Leaf screens only (no children); a screen passes with no rule, one of the user's group
        /// rules, or an Admin user, with no Exibicao check here.
        /// </summary>
        public IList<TelaContract> ListarTelasUsuario()
        {
            int idUsuario = UsuarioLogadoHelper.UsuarioLogado.Usuario.Id;
            EnumSistema sistema = DomainHelper.Sistema.Tipo;
            EnumUserType tipoUsuario = UsuarioLogadoHelper.UsuarioLogado.Tipo;

            var usuarioGrupo = Set<UsuarioGrupo>().Query(x => x.IdUsuario == idUsuario);
            var grupoUsuario = Set<GrupoUsuario>().Query().Join(usuarioGrupo, x => x.Id, x => x.IdGrupo, (x, y) => x);
            var grupoUsuarioRegra = Set<GrupoUsuarioRegra>().Query().Join(grupoUsuario, x => x.IdGrupo, x => x.Id, (x, y) => x);

            var regra = Set<Regra>().Query(x => x.Sistema == sistema || x.Sistema == 0);
            var regraGrupoUsuario = regra.Join(grupoUsuarioRegra, x => x.Id, x => x.IdRegra, (x, y) => x);
            var idRegras = regraGrupoUsuario.Select(x => x.Id);

            var tela = Query(x => (x.Sistema == sistema || x.Sistema == 0) &&
                                  (x.Filhos.Count == 0) && 
                                 (x.IdRegra == null || idRegras.Contains(x.IdRegra.Value) || tipoUsuario == EnumUserType.Admin),
                                 false);

            var lista =
                   tela
                   .Select(x => new { x.Id, x.Nome, x.Titulo, x.Caminho, x.IdRegra })
                   .ToList()
                   .Select(x => new TelaContract()
                   {
                       Id = x.Id,
                       Nome = x.Nome,
                       Titulo = x.Titulo,
                       Caminho = x.Caminho,
                       IdRegra = x.IdRegra
                   })
                   .ToList();

            return lista;
        }
        #endregion

        /// <summary>
        /// Current system plus shared Sistema 0 screens.
        /// </summary>
        public IList<Tela> ListarPorSistema()
        {
            EnumSistema sistema = DomainHelper.Sistema.Tipo;
            return Query(x => x.Sistema == sistema || x.Sistema == 0, false).QueryToList();
        }

        /// <summary>
        /// Exact system only; shared Sistema 0 rows are excluded, unlike the overload above.
        /// </summary>
        public IList<Tela> ListarPorSistema(EnumSistema sistema)
        {
            return Query(x => x.Sistema == sistema, false).QueryToList().ToList();
        }

        /// <summary>
        /// Screens with a non-empty path; the path filter runs in the query, while the system
        /// filter runs in memory after all systems are loaded.
        /// </summary>
        public IList<Tela> ListarRoteamento()
        {
            EnumSistema sistema = DomainHelper.Sistema.Tipo;

            IList<Tela> lista =
                Query(x => x.Caminho != string.Empty && x.Caminho != null, false).QueryToList();

            var listaSistema = lista.Where(x => x.Sistema == sistema || x.Sistema == 0).ToList();

            return listaSistema;
        }
    }
}
