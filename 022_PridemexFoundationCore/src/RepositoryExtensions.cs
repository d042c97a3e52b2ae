/*
 * Sends a multi-entity to repository calls by its pending Acao. The shorter SalvarAcao overloads
 * fill in defaults: Salvar for added and for changed, and Excluir by Id for deleted. Each chains
 * to the next until DelegateAction picks the handler.
 */
using System;

namespace Pridemex.Foundation.Core {
    public static class RepositoryExtensions {

        public static int SalvarAcao<T>(this Data.IRepository<T> rep, T e) where T : IMultiEntity, IEntity {
            return rep.SalvarAcao(e, x => rep.Salvar(x));
        }

        public static int SalvarAcao<T>(this Data.IRepository<T> rep, T e, Func<T, int> actionAdicionado) where T : IMultiEntity, IEntity {
            return rep.SalvarAcao(e, actionAdicionado, x => rep.Excluir(x.Id));
        }

        public static int SalvarAcao<T>(this Data.IRepository<T> rep, T e, Func<T, int> actionAdicionado, Action<T> actionExcluido) where T : IMultiEntity, IEntity {
            return rep.SalvarAcao(e, actionAdicionado, actionExcluido, x => rep.Salvar(x));
        }

        public static int SalvarAcao<T>(this Data.IRepository<T> rep, T e, Func<T, int> actionAdicionado, Action<T> actionExcluido, Func<T, int> actionAlterado) where T : IMultiEntity, IEntity {
            return e.DelegateAction(actionAdicionado, actionExcluido, actionAlterado);
        }

            /// <summary>
        /// Runs the handler of the entity's pending action: the added and changed handlers give
        /// back the saved Id; a deleted entity gives 0 and one with no action keeps its Id.
        /// </summary>
        public static int DelegateAction<T>(this T e, Func<T, int> actionAdicionado, Action<T> actionExcluido, Func<T, int> actionAlterado) where T : IMultiEntity, IEntity {
            // The switch compares the whole Acao value, so a combined flag value equal to none of
            // the three cases falls to default and keeps the Id without calling any handler.
            switch (e.Acao) {
                case EnumTipoAcao.Adicionado:
                    return actionAdicionado(e);
                case EnumTipoAcao.Alterado:
                    return actionAlterado(e);
                case EnumTipoAcao.Excluido:
                    actionExcluido(e);
                    return 0;
                default:
                    return e.Id;
            }
        }

    }
}
