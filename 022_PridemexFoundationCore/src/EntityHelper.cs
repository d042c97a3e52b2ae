namespace Pridemex.Foundation.Core
{
    using System;

    /// <summary>
    /// Ajudante de objeto
    /// </summary>
    public static class EntityHelper
    {
        /// <summary>
        /// Executa ação de manipulação do <see cref="IEntity"/>.
        /// </summary>
        /// <typeparam name="T">Tipo de entidade.</typeparam>
        /// <param name="e">Entidade.</param>
        /// <param name="actionNew">Ação de inserção.</param>
        /// <param name="actionDelete">Ação de exclusão.</param>
        /// <param name="actionUpdate">Ação de atualização.</param>
        /// <returns>Código gerado.</returns>
        internal static int DelegateAction<T>(T e, Func<T, int> actionNew, Action<T> actionDelete, Func<T, int> actionUpdate) where T : IEntity, IMultiEntity
        {
            // When no flag matches, or a deletion has no positive id, the original id is returned
            // unchanged.
            var id = e.Id;

            // Excluido is tested first, so an entity flagged both added and deleted is treated as
            // a deletion and never inserted.
            if (e.Acao.HasFlag(EnumTipoAcao.Excluido))
            {
                // An id of zero or below means the entity was never stored, so there is nothing to
                // delete.
                if (e.Id > 0)
                {
                    actionDelete(e);
                }
            }
            else if (e.Acao.HasFlag(EnumTipoAcao.Adicionado))
            {
                id = actionNew(e);
            }
            else if (e.Acao.HasFlag(EnumTipoAcao.Alterado))
            {
                id = actionUpdate(e);
            }

            return id;
        }
    }
}
