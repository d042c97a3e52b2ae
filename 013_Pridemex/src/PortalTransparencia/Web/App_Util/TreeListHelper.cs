/*
 * Handles search highlighting in a tree list of PTArquivo nodes. Pesquisar collapses the tree and
 * clears every item's IsPesquisado flag. It then asks the PTArquivo facade for the ids that match
 * the filter, flags those items and calls ExpandAllById so each match's ancestors open.
 * ExibicaoPadrao runs for each created row, painting flagged rows and removing the first control
 * from the data cells of rows whose IsDados is false. The flags on the arquivos list are the
 * shared state, so Pesquisar must run before rows are created for the highlight to show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Pridemex.NewFramework.Web.Controls;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxTreeList.Internal;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.PortalTransparencia.Web.App_Util
{
    public static class TreeListHelper
    {
        public static void Pesquisar(this TreeList tlt, EnumTela tela, IList<PTArquivo> arquivos, string filtro)
        {
            // Collapsing and clearing come first so that a previous search leaves no open branches
            // or highlighted rows. An empty filter therefore ends with a collapsed, unhighlighted
            // tree.
            tlt.CollapseAll();
            arquivos.ForEach(x => x.IsPesquisado = false);
                        
            if (string.IsNullOrEmpty(filtro))
                return;

			var ptArquivoProvider = FacadeFactory.Current.GetPTArquivo();
            
			int[] ids = ptArquivoProvider.ListarIdPorFiltro(tela, filtro.FormatoPadrao());

			arquivos.ForEach(x => x.IsPesquisado = ids.Contains(x.Id));
			
			tlt.ExpandAllById(ids);
                                
        }
        
		public static void ExpandAllById(this TreeList tlt, int[] ids)
        {
            Stack<TreeListNode> stk = new Stack<TreeListNode>();

            foreach (TreeListNode node in tlt.Nodes)
            {
                stk.Push(node);
            }

            while (stk.Count > 0)
            {
                // The explicit stack gives a depth-first walk that reaches every node at any
                // depth. Each node's DataItem is cast to PTArquivo, so every bound row must carry
                // one.
                TreeListNode nodeAtivo = stk.Pop();
                foreach (TreeListNode node in nodeAtivo.ChildNodes)
                {
                    stk.Push(node);
                }

                int id = ((PTArquivo)nodeAtivo.DataItem).Id;

                if (ids.Contains(id))
                {
                    // Only the ancestors are expanded, climbing while ParentNode.IsNotEmpty()
                    // holds. The matched node keeps its own state, so its children stay hidden.
                    while (nodeAtivo.ParentNode.IsNotEmpty())
                    {
                        nodeAtivo.ParentNode.Expanded = true;
                        nodeAtivo = nodeAtivo.ParentNode;
                    }
                }
            }            
        }

        public static void ExibicaoPadrao(this DataRowCreatedEventArgs e)
        {
            // If the row value cannot be cast, a new PTArquivo is used instead.
            var arquivo = e.Value.CastAs<PTArquivo> (new PTArquivo());

            if (arquivo.IsPesquisado)
            {
                foreach (var cell in e.Row.Cells)
                {
                    if (cell.IsOfType<TreeListDataCell>())
                    {
                        TreeListDataCell c = cell.CastAs<TreeListDataCell>();
                        c.Style.Add("background-color", "lightgoldenrodyellow");
                    }
                }
            }

            if (!arquivo.IsDados)
            {
                foreach (var cell in e.Row.Cells)
                {
                    if (cell.IsOfType<TreeListDataCell>())
                    {
                        TreeListDataCell c = cell.CastAs<TreeListDataCell>();
                        // Removes the cell's first child control, so each data cell must hold at
                        // least one.
                        c.Controls.RemoveAt(0);
                    }
                }
            }



           
        }
    }
}
