using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Core
{
    public static partial class HierarchicalHelper
    {
        /// <summary>
        /// Links the node to its parent and takes as its children the items of the list whose
        /// IdPai is the node's Id, then does the same for each child.
        /// </summary>
        private static void BuildTreeList<T>(T node, IEnumerable<T> list, T pai) where T : IHierarchicalCode<T>, IMultiEntity, IEntity
        {
            if (pai != null)
            {
                node.Pai = pai;
            }

            node.Filhos = list.Where(x => !ReferenceEquals(x, node) && x.IdPai == node.Id).ToList();
            node.Filhos.ForEach(x => BuildTreeList(x, list, node));
        }

        /// <summary>
        /// Saves each node under idPai by its action, then its children under the node's Id, so a
        /// new parent has its stored Id before its children are saved. A new node carries a
        /// temporary Id from the page, which is cleared before the insert; a new node removed
        /// again is not stored, nor are its children.
        /// </summary>
        private static void SalvarHierarchical<T>(IRepository<T> rep, IEnumerable<T> list, int? idPai) where T : IHierarchicalCode<T>, IMultiEntity, IEntity
        {
            foreach (var item in list)
            {
                var isNovo = item.Acao.HasFlag(EnumTipoAcao.Adicionado);

                if (item.Acao.HasFlag(EnumTipoAcao.Excluido))
                {
                    if (isNovo)
                    {
                        item.Id = 0;
                        continue;
                    }

                    rep.Excluir(item.Id);
                }
                else if (isNovo || item.Acao.HasFlag(EnumTipoAcao.Alterado))
                {
                    item.IdPai = idPai;
                    if (isNovo)
                    {
                        item.Id = 0;
                    }
                    item.Id = rep.Salvar(item);
                }

                SalvarHierarchical(rep, item.Filhos.OrderByDescending(x => x.Acao), item.Id);
            }
        }
    }
}
