/*
 * Manages Regra rules, which form a tree through IdPai and belong to a system (EnumSistema),
 * together with their links to users (UsuarioRegra), to groups (GrupoUsuarioRegra) and to screens
 * (Tela). Importing replaces a system's rule set in three passes: the old rows are marked
 * inactive, the new tree is saved while each link is moved from the inactive rule of the same name
 * to its replacement, and whatever is still inactive is then deleted. Most listings start from the
 * rules of a system together with those of system Indefinido, and set IsAplicado and IsGrupo in
 * memory from the user and group links. Several methods read the current user and system from
 * UsuarioLogadoHelper and DomainHelper, so their results depend on that ambient state.
 */
#region using

using Pridemex.Domain.Contract;
using Pridemex.Domain.Core;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using PostSharp.Extensibility;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

#endregion

namespace Pridemex.Domain.Identity
{
    #region

    public class RegraRepository : EntityRepository<Regra>, IRegraRepository, IRepository<Regra>
    {
        #region Public constructors

        public RegraRepository(IDbContextFactory dbFactory)
            : base(dbFactory)
        {
        }

        public RegraRepository(DbContext dbContext)
            : base(dbContext)
        {
        }

        #endregion

        public override IQueryable<Regra> WhereByIndex(Regra e)
        {
            // A rule with system Indefinido on the probe matches rows of every system. Names match
            // case-insensitively and only among rows with the same active flag.
            return Query(x => x.IsAtivo == e.IsAtivo &&
                              (x.Sistema == e.Sistema || e.Sistema == EnumSistema.Indefinido) &&
                              string.Compare(x.Nome, e.Nome, true) == 0);
        }

        /// <summary>
        /// The columns are first projected into an anonymous type, so the query reads only Id,
        /// Nome, Legenda (through the Descricao alias), Sistema, IdPai and IsAtivo. After ToList,
        /// the rows are copied into new Regra instances built in memory. Other properties, such as
        /// Filhos, IsAplicado or IsGrupo, are not set by this projection.
        /// </summary>
        public override IList<Regra> QueryToList(IQueryable<Regra> query)
        {
            var data = query
                .Select(x => new
                                 {
                                     x.Id,
                                     x.Nome,
                                     Descricao = x.Legenda,
                                     x.Sistema,
                                     x.IdPai,
                                     x.IsAtivo
                                 }).ToList()
                .Select(x => new Regra
                                 {
                                     Id = x.Id,
                                     Nome = x.Nome,
                                     Legenda = x.Descricao,
                                     Sistema = x.Sistema,
                                     IdPai = x.IdPai,
                                     IsAtivo = x.IsAtivo
                                 })
                .ToList();
            return data;
        }

        /// <summary>
        /// Importa novas regras para determinado sistema excluindo as anteriores que não constam na nova lista.
        /// </summary>
        /// <param name="sistema"></param>
        /// <param name="lista"></param>
        public void Salvar(EnumSistema sistema, IList<Regra> lista)
        {
            // Marca regras anteriores como não ativas
            Inativar(sistema);

            // Insere novas regras e atualiza as que estão com os nomes iguais às antigas (recem inativas)
            Salvar(sistema, lista, null);

            // Exclui regras anteriores
            ExcluirInativos(sistema);
        }

        /// <summary>
        /// Walks the tree depth-first, parent before children. Each item is saved first, so its new
        /// Id exists before its children are saved with that Id as IdPai. Links are moved right
        /// after each insert, while the inactive row of the same name from the Inativar pass still
        /// exists. ExcluirInativos later deletes that row, and links still attached to it would
        /// then be removed or, for screens, cleared.
        /// </summary>
        private void Salvar(EnumSistema sistema, IEnumerable<Regra> lista, int? idPai)
        {
            foreach (var item in lista)
            {
                var filhos = item.Filhos.DefaultIfNull();
                Salvar(sistema, item, idPai);
                AtualizarVinculos(sistema, item.Id, item.Nome);
                Salvar(sistema, filhos, item.Id);
            }
        }

        /// <summary>
        /// Every saved rule is put into the target system, made active and placed under the given
        /// parent (null for roots), whatever the caller set. The Id returned by the base Salvar is
        /// written back so the recursion and AtualizarVinculos can use it.
        /// </summary>
        private void Salvar(EnumSistema sistema, Regra e, int? idPai)
        {
            e.Sistema = sistema;
            e.IdPai = idPai;
            e.IsAtivo = true;
            e.Id = Salvar(e);
        }

        /// <summary>
        /// Matches the name case-insensitively within one system, ignoring IsAtivo, and returns the
        /// first hit or the default when none exists.
        /// </summary>
        public Regra ObterPorNome(EnumSistema sistema, string nome)
        {
            return base.Query(x => x.Sistema == sistema && string.Compare(x.Nome, nome, true) == 0).FirstOrDefault();
        }

        /// <summary>
        /// Searches only inactive rows, which during an import means the previous version of a
        /// rule. When nothing matches, FirstOrDefault over the int Ids yields 0.
        /// </summary>
        private int ObterIdInativaPorNome(EnumSistema sistema, string nome)
        {
            return Query(x => !x.IsAtivo && x.Sistema == sistema && string.Compare(x.Nome, nome, true) == 0)
                .Select(x => x.Id)
                .FirstOrDefault();
        }

        /// <summary>
        /// Answers whether the logged-in user, through any of their groups, holds a rule of the
        /// current system that is bound to the screen whose Caminho equals tela and whose Nome is
        /// in regras. Rules granted directly through UsuarioRegra are not part of this chain.
        /// </summary>
        public bool HasRegra(string[] regras, string tela)
        {
            var idUsuario = UsuarioLogadoHelper.UsuarioLogado.Usuario.Id;
            var sistema = DomainHelper.Sistema.Tipo;

            var qUsuario = Set<UsuarioGrupo>().Query(x => x.IdUsuario == idUsuario);

            // Each join narrows the previous step: the user's memberships, then their groups, then
            // those groups' rule links, and finally the current system's rules behind those links.
            var qGrupo = Set<GrupoUsuario>()
                .Query()
                .Join(qUsuario, x => x.Id, y => y.IdGrupo, (x, y) => x);
            var qRegraGrupo = Set<GrupoUsuarioRegra>()
                .Query()
                .Join(qGrupo, x => x.IdGrupo, y => y.Id, (x, y) => x);

            var qRegras = Query(x => x.Sistema == sistema);

            var qRegra = qRegras
                .Join(qRegraGrupo, x => x.Id, y => y.IdRegra, (x, y) => x);

            // The rule must be the one a Tela of the current system points to through IdRegra.
            var qTela = Set<Tela>().Query(x => x.Caminho == tela && x.Sistema == sistema);

            var qVinculo = qRegra
                .Join(qTela, x => x.Id, y => y.IdRegra, (x, y) => x)
                .JoinChild(qRegra);

            var e = qVinculo.Any(x => regras.Contains(x.Nome));

            return e;
        }

        /// <summary>
        /// Rules of system Indefinido are listed together with those of the current system, so they
        /// appear in every system's list.
        /// </summary>
        public IList<Regra> ListarPorSistema()
        {
            var sistema = DomainHelper.Sistema.Tipo;
            var query = Query(x => x.Sistema == sistema || x.Sistema == EnumSistema.Indefinido);
            return query.QueryToList();
        }
        public IList<Regra> ListarPorSistema(EnumSistema sistema)
        {
            var query = Query(x => x.Sistema == sistema || x.Sistema == EnumSistema.Indefinido);
            return query.QueryToList();
        }
        public IList<Regra> ListarPorUsuario(int idUsuario)
        {
            var sistema = DomainHelper.Sistema.Tipo;
            return ListarPorUsuario(idUsuario, sistema);
        }
        /// <summary>
        /// Uses the same group chain as HasRegra without the screen step, so it returns only rules
        /// granted through groups whose Sistema is the current one, with Indefinido excluded. Join
        /// yields one row per match, so a rule granted by two of the user's groups is returned
        /// twice.
        /// </summary>
        public IList<Regra> ListarPorUsuarioSistema()
        {
            var idUsuario = UsuarioLogadoHelper.UsuarioLogado.Usuario.Id;
            var sistema = DomainHelper.Sistema.Tipo;

            var qUsuario = Set<UsuarioGrupo>().Query(x => x.IdUsuario == idUsuario);

            var qGrupo = Set<GrupoUsuario>()
                .Query()
                .Join(qUsuario, x => x.Id, y => y.IdGrupo, (x, y) => x);
            var qRegraGrupo = Set<GrupoUsuarioRegra>()
                .Query()
                .Join(qGrupo, x => x.IdGrupo, y => y.Id, (x, y) => x);

            var qRegras = Query(x => x.Sistema == sistema);

            var qRegra = qRegras
                .Join(qRegraGrupo, x => x.Id, y => y.IdRegra, (x, y) => x);

            return qRegra.QueryToList();
        }
        /// <summary>
        /// Returns the whole rule list of the system plus Indefinido, not only the granted rules.
        /// IsAplicado marks rules linked directly to the user, and rules granted through any of the
        /// user's groups get both IsAplicado and IsGrupo. If no Usuario with that Id exists, only
        /// the direct links are marked.
        /// </summary>
        public IList<Regra> ListarPorUsuario(int idUsuario, EnumSistema sistema)
        {
            // Direct links are loaded in full and then compared by Id in memory against the listed
            // rules.
            var regraUsuario = Set<UsuarioRegra>()
                .Query(x => x.IdUsuario == idUsuario).Select(x => x.Regra)
                .ToList();

            var lista = ListarPorSistema(sistema);
            lista
                .Where(x => regraUsuario.Select(y => y.Id).Contains(x.Id))
                .ForEach(x => x.IsAplicado = true);

            var usuario = Set<Usuario>().Find(idUsuario);
            if (usuario.IsNotNull())
            {
                foreach (var grupo in usuario.Grupos)
                {
                    // ListarPorGrupo runs once per group and returns the full system list, so
                    // filtering on IsAplicado keeps only the rules that group holds.
                    var regraGrupo = ListarPorGrupo(grupo.IdGrupo, sistema)
                        .Where(x => x.IsAplicado);
                    lista
                        .Where(x => regraGrupo.Select(y => y.Id).Contains(x.Id))
                        .ForEach(x =>
                        {
                            x.IsAplicado = true;
                            x.IsGrupo = true;
                        });
                }
            }
            return lista;
        }
        public IList<Regra> ListarPorGrupo(int idGrupo)
        {
            var sistema = DomainHelper.Sistema.Tipo;
            return ListarPorGrupo(idGrupo, sistema);
        }
        /// <summary>
        /// Marks the same way as ListarPorUsuario, but for one group's links only; IsGrupo is not
        /// touched.
        /// </summary>
        public IList<Regra> ListarPorGrupo(int idGrupo, EnumSistema sistema)
        {
            var regraGrupo =
                Set<GrupoUsuarioRegra>().Query(x => x.IdGrupo == idGrupo).Select(x => x.Regra).ToList();

            var lista = ListarPorSistema(sistema);
            lista
                .Where(x => regraGrupo.Select(y => y.Id).Contains(x.Id))
                .ForEach(x => x.IsAplicado = true);
            return lista;
        }

        public IList<Regra> ListarRaizPorSistema()
        {
            EnumSistema sistema = DomainHelper.Sistema.Tipo;
            // Roots are rules with no parent (IdPai null) in the current system or in Indefinido.
            return
                Query(
                    x =>
                    (x.Sistema == sistema || x.Sistema == EnumSistema.Indefinido) && x.IdPai == null)
                    .QueryToList();
        }
        /// <summary>
        /// An Admin gets every rule of the current system and of Indefinido. Other users get only
        /// the rules granted through their groups; direct UsuarioRegra links are not checked. The
        /// rules are loaded before JoinNodes runs on them in memory.
        /// </summary>
        public IList<Regra> ListarRegrasUsuario()
        {
            var sistema = DomainHelper.Sistema.Tipo;
            var tipoUsuario = UsuarioLogadoHelper.UsuarioLogado.Tipo;
            var idUsuario = UsuarioLogadoHelper.UsuarioLogado.Usuario.Id;

            // qGrupo holds the user's memberships, qRegraGrupo the matching groups, and rGrupo the
            // Ids of the rules linked to those groups.
            var qGrupo = Set<UsuarioGrupo>().Query(x=>x.IdUsuario == idUsuario);
            var qRegraGrupo = Set<GrupoUsuario>()
                .Query().Join(qGrupo, x => x.Id, x => x.IdGrupo, (x, y) => x);
            var rGrupo = Set<GrupoUsuarioRegra>()
                .Query().Join(qRegraGrupo, x => x.IdGrupo, x => x.Id, (x, y) => x)
                .Select(x=>x.IdRegra);

            // tipoUsuario is a captured local, so the Admin test has the same value for every row.
            // For an Admin it is true, and the rGrupo subquery then has no effect on the result.
            var query = Query(x => (x.Sistema == sistema || x.Sistema == EnumSistema.Indefinido)
                                     && (tipoUsuario == EnumUserType.Admin || rGrupo.Contains(x.Id)));
            var qFinal = query.ToList().JoinNodes();
            return qFinal.ToList();
        }
        /// <summary>
        /// Lists the direct children of idPai across all systems. Each child's IsAplicado is true
        /// when group idGrupo links it and false otherwise, and the left join keeps the unlinked
        /// children. The IdPai filter runs after the projection, which works because IdPai is one
        /// of the projected fields.
        /// </summary>
        public IObjectDataList ListarFilhosPaginado(IObjectDataList obj, int idPai, int idGrupo)
        {
            var rGrupo = Set<GrupoUsuarioRegra>().Query(x => x.IdGrupo == idGrupo).Select(x => x.Regra);

            var pai = Query()
                .LeftJoin(
                    rGrupo,
                    x => x.Id,
                    x => x.Id,
                    x => new
                             {
                                 x.Left.Id,
                                 x.Left.Nome,
                                 x.Left.Legenda,
                                 x.Left.Sistema,
                                 x.Left.IdPai,
                                 x.Left.IsAtivo,
                                 IsAplicado = x.Right != null
                             })
                .Where(x => x.IdPai == idPai);
            return pai.ToObjectDataList(obj);
        }
        /// <summary>
        /// Builds labels for the group's leaf rules. All rules of the current system and of
        /// Indefinido are loaded, joined in memory with the group's links, and those with an empty
        /// Filhos are kept. When LeftJoinParent supplies a parent (x.Right not null), the leaf's
        /// Legenda is prefixed with it: parent "Cadastro" and leaf "Incluir" give "Cadastro -
        /// Incluir". IsAtivo is not copied.
        /// </summary>
        public IObjectDataList<RegraLegendaContract> ListarLegendaVinculada(IObjectDataList obj, int idGrupo)
        {
            var sistema = DomainHelper.Sistema.Tipo;
            var rGrupo = Set<GrupoUsuarioRegra>().Query(x => x.IdGrupo == idGrupo);
            var rTotal = Query(x => (x.Sistema == sistema || x.Sistema == EnumSistema.Indefinido)).ToList();
            var qJoin = rTotal
                .Join(rGrupo, x => x.Id, y => y.IdRegra, (x, y) => x);

            var folhas = qJoin.Where(x => !x.Filhos.Any()).ToList();

            var q = folhas
                .LeftJoinParent(qJoin, x =>
                                new Regra
                                    {
                                        Id = x.Left.Id,
                                        IdPai = x.Left.IdPai,
                                        Nome = x.Left.Nome,
                                        Sistema = x.Left.Sistema,
                                        Legenda = (x.Right == null
                                                       ? x.Left.Legenda
                                                       : x.Right.Legenda + " - " + x.Left.Legenda)
                                    })
                .AsQueryable()
                .ToObjectDataList<RegraLegendaContract>(obj);
            return q;
        }

        /// <summary>
        /// Vincula todas as regras a um usuario excluindo as anteriores
        /// </summary>
        /// <param name="e"></param>
        /// <param name="lista"></param>
        [CommitSafe]
        public void Vincular(Usuario e, IList<Regra> lista)
        {
            // Only the user's links to rules of the current system are cleared first, so links to
            // rules of other systems survive.
            VincularUsuario(e.Id, lista);
        }

        /// <summary>
        /// Adds one UsuarioRegra per item using only item.Id, so the rules must already be stored.
        /// A repeated rule gives a repeated link, and an empty list just clears the user's links
        /// for this system.
        /// </summary>
        private void VincularUsuario(int idUsuario, IList<Regra> lista)
        {
            ExcluirVinculoUsuario(idUsuario);

            foreach (var item in lista)
            {
                var e = new UsuarioRegra { IdRegra = item.Id, IdUsuario = idUsuario };
                Set<UsuarioRegra>().Add(e);
            }
        }

        [CommitSafe]
        public void Vincular(GrupoUsuario e, IList<Regra> lista)
        {
            VincularGrupo(e.Id, lista);
        }
        /// <summary>
        /// Vincula todas as regras a um grupo excluindo as anteriores
        /// </summary>
        /// <param name="idGrupo"></param>
        /// <param name="lista"></param>
        [CommitSafe]
        public void VincularGrupo(int idGrupo, IList<Regra> lista)
        {
            // Clears the group's links to rules of the current system, then adds one link per
            // item. A rule repeated in the list is added twice, and an empty list leaves the group
            // with no links in this system.
            ExcluirVinculoGrupo(idGrupo);
            foreach (var item in lista)
            {
                var e = new GrupoUsuarioRegra { IdRegra = item.Id, IdGrupo = idGrupo };
                Set<GrupoUsuarioRegra>().Add(e);
            }
        }

        /// <summary>
        /// Applies a partial change to a group: each given child is linked or unlinked according to
        /// its IsAplicado, and then each affected parent's link is set to follow its children.
        /// Every child must exist and have a parent, because (int)r.IdPai on a null IdPai throws
        /// InvalidOperationException.
        /// </summary>
        [CommitSafe]
        public void VincularGrupo(int idGrupo, params Regra[] filhos)
        {
            var ev = new { idGrupo };
            var idPais = new List<int>();

            foreach (var filho in filhos)
            {
                //Verifica se existe o registro
                var e =
                    Set<GrupoUsuarioRegra>()
                        .Query()
                        .FirstOrDefault(x => x.IdRegra == filho.Id && x.IdGrupo == ev.idGrupo);
                // A link is added only when it is missing and requested, and removed only when it
                // exists and is not requested; in the other two cases the link is left as it is.
                if (e.IsNull() && filho.IsAplicado)
                {
                    var c = new GrupoUsuarioRegra { IdRegra = filho.Id, IdGrupo = ev.idGrupo };
                    Set<GrupoUsuarioRegra>().Add(c);
                }
                if (e.IsNotNull() && !filho.IsAplicado)
                {
                    Set<GrupoUsuarioRegra>().Remove(e);
                }

                // The stored IdPai is copied onto the child, so the later grouping by parent uses
                // database values rather than what the caller sent.
                var r = Obter(filho.Id);
                filho.IdPai = r.IdPai;
                idPais.AddUnique((int)r.IdPai);
            }
            // Take parent 10 with children 11 and 12, all three linked to the group. Passing 11
            // and 12 both unapplied gives removidos {11, 12}; every link in aux is in that set, so
            // the link to 10 is removed. Passing only 11 unapplied leaves link 12 outside
            // removidos, and the link to 10 stays.
            foreach (var idPai in idPais)
            {
                var ev2 = new { ev, idPai };
                var e = Set<GrupoUsuarioRegra>()
                    .Query()
                    .FirstOrDefault(
                    x => x.IdRegra == ev2.idPai && x.IdGrupo == ev2.ev.idGrupo);

                var e2 = new
                             {
                                 removidos =
                             filhos.Where(x => x.IdPai == ev2.idPai && !x.IsAplicado).Select(x => x.Id)
                             };

                var idRegras = Query(x => x.IdPai == ev2.idPai).Select(x => x.Id);
                var aux = Set<GrupoUsuarioRegra>().Query(x => idRegras.Contains(x.IdRegra) && x.IdGrupo == ev2.ev.idGrupo);
                // All over an empty aux is true, so a linked parent whose children hold no links
                // for this group is unlinked as well.
                var todosRemovidos = aux.All(x => e2.removidos.Contains(x.IdRegra));

                if (e.IsNotNull() && todosRemovidos)
                {
                    Set<GrupoUsuarioRegra>().Remove(e);
                }
                // A missing parent link is added as soon as any given child under it is applied.
                if (e.IsNull() && filhos.Any(x => x.IdPai == ev2.idPai && x.IsAplicado))
                {
                    var c = new GrupoUsuarioRegra { IdRegra = idPai, IdGrupo = ev2.ev.idGrupo };
                    Set<GrupoUsuarioRegra>().Add(c);
                }
            }
        }

        private void AtualizarVinculos(EnumSistema sistema, int id, string nome)
        {
            // Links are moved only from an inactive rule of the same system and name; the Id
            // returned is 0 when no such rule exists.
            var idOld = ObterIdInativaPorNome(sistema, nome);
            if (idOld.IsNotEmpty())
            {
                AtualizarVinculos(sistema, idOld, id);
            }
        }
        [CommitSafe]
        private void AtualizarVinculos(EnumSistema sistema, int idOld, int idNew)
        {
            var ev = new { idOld, sistema };
            var entity = Obter(ev.idOld);
            // The old rule is loaded and then detached, so the DbContext stops tracking that
            // instance.
            DbContext.Entry(entity).State = EntityState.Detached;

            //Atualiza vinculo com usuarios
            var qUsuarioRegra = Set<UsuarioRegra>().Query(x => x.IdRegra == ev.idOld);
            foreach (var item in qUsuarioRegra)
            {
                item.IdRegra = idNew;
                Set<UsuarioRegra>().Update(item, x => new { x.IdRegra });
            }

            //Atualiza vinculo com grupos
            var qGrupoRegra = Set<GrupoUsuarioRegra>().Query(x => x.IdRegra == ev.idOld);
            foreach (var item in qGrupoRegra)
            {
                item.IdRegra = idNew;
                Set<GrupoUsuarioRegra>().Update(item, x => new { x.IdRegra });
            }

            //Atualiza vinculo com telas
            var qTelaRegra = Set<Tela>().Query(x => x.IdRegra == ev.idOld && x.Sistema == ev.sistema);
            foreach (var item in qTelaRegra)
            {
                item.IdRegra = idNew;
                Set<Tela>().Update(item, x => new { x.IdRegra });
            }
        }

        [CommitSafe]
        private void Inativar(EnumSistema sistema)
        {
            var lista = ListarPorSistema(sistema);
            foreach (var item in lista)
            {
                item.IsAtivo = false;
                DbSet.Update(item, x => new { x.IsAtivo });
            }
        }

        [CommitSafe]
        private void ExcluirInativos(EnumSistema sistema)
        {
            var ev = new { sistema };

            // Only inactive rules of exactly this system are passed to the batch delete.
            var regras = Query(x => x.IsAtivo == false && x.Sistema == ev.sistema, false);
            ExcluirLote(regras);
        }

        #region Excluir

        /// <summary>
        /// Deletes from the roots of the given set downward. It starts with the rules whose IdPai
        /// equals idPai (null on the first call), recurses into each one's children first, and
        /// deletes the parent afterwards, so descendants go before their ancestor. A rule whose
        /// parent is outside the set is never reached from a root and is therefore not deleted.
        /// </summary>
        private void ExcluirLote(IEnumerable<Regra> regras, int? idPai = null)
        {
            var e = regras.Where(x => x.IdPai == idPai);
            foreach (var item in e)
            {
                ExcluirLote(regras, item.Id);
                Excluir(item);
            }
        }

        private void Excluir(Regra e)
        {
            // Links are removed before the rule itself, so none is left pointing at a removed
            // rule.
            ExcluirVinculos(e);
            DbSet.Remove(e);
        }
        /// <summary>
        /// Links from users and from groups are deleted, while screens are kept and only unbound by
        /// setting IdRegra to null.
        /// </summary>
        private void ExcluirVinculos(Regra e)
        {
            ExcluirVinculoUsuario(e);
            ExcluirVinculoGrupo(e);
            ExcluirVinculoTela(e);
        }
        private void ExcluirVinculoUsuario(Regra e)
        {
            var r = Set<UsuarioRegra>().Query(x => x.IdRegra == e.Id);
            foreach (var item in r)
            {
                Set<UsuarioRegra>().Remove(item);
            }
        }
        /// <summary>
        /// Clears only the user's links to rules whose Sistema is the current system; links to
        /// Indefinido rules or to other systems' rules are kept.
        /// </summary>
        private void ExcluirVinculoUsuario(int idUsuario)
        {
            var sistema = DomainHelper.Sistema.Tipo;
            var regras = Query(x => x.Sistema == sistema, false);

            var data = Set<UsuarioRegra>()
                .Query(x => x.IdUsuario == idUsuario)
                .Join(regras, x => x.IdRegra, y => y.Id, (x, y) => x);

            foreach (var item in data)
            {
                Set<UsuarioRegra>().Remove(item.Id);
            }
        }
        private void ExcluirVinculoGrupo(Regra e)
        {
            var r = Set<GrupoUsuarioRegra>().Query(x => x.IdRegra == e.Id);
            foreach (var item in r)
            {
                Set<GrupoUsuarioRegra>().Remove(item);
            }
        }
        /// <summary>
        /// Removes the group's links to the children of idPai in the current system, together with
        /// the link to idPai itself, which is matched by Id regardless of its system.
        /// </summary>
        private void ExcluirVinculoGrupo(int idGrupo, int idPai)
        {
            var sistema = DomainHelper.Sistema.Tipo;
            var regras = Query(x => (x.Sistema == sistema && x.IdPai == idPai) || x.Id == idPai, false);

            var r = Set<GrupoUsuarioRegra>()
                .Query(x => x.IdGrupo == idGrupo)
                .Join(regras, x => x.IdRegra, y => y.Id, (x, y) => x);

            foreach (var item in r)
            {
                Set<GrupoUsuarioRegra>().Remove(item.Id);
            }
        }
        /// <summary>
        /// Uses the same scope as ExcluirVinculoUsuario(int), applied to a group's links.
        /// </summary>
        private void ExcluirVinculoGrupo(int idGrupo)
        {
            var sistema = DomainHelper.Sistema.Tipo;
            var regras = Query(x => x.Sistema == sistema, false);

            var r = Set<GrupoUsuarioRegra>()
                .Query(x => x.IdGrupo == idGrupo)
                .Join(regras, x => x.IdRegra, y => y.Id, (x, y) => x);

            foreach (var item in r)
            {
                Set<GrupoUsuarioRegra>().Remove(item.Id);
            }
        }

        /// <summary>
        /// Each screen stays in place but is left with no rule.
        /// </summary>
        private void ExcluirVinculoTela(Regra e)
        {
            var r = Set<Tela>().Query(x => x.IdRegra == e.Id);
            foreach (var item in r)
            {
                item.IdRegra = null;
                Set<Tela>().Update(item, x => new { x.IdRegra });
            }
        }

        #endregion
    }

    #endregion
}
