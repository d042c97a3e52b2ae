/*
 * Joins the descriptions of a commitment's items, found by fiscal year and commitment numbers,
 * into one comma-separated string.
 */
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Core
{
    public static class EmpenhoHelper
    {
        public static string ObterItens(int exercicio, int empenho, int? empenhob = 0)
        {
            var repository = IoC.TryResolve<IEmpenhoRepository>();
            IList<EmpenhoItem> itens = repository.ListarEmpenhoItem(exercicio, empenho, empenhob);
            string texto = string.Empty;

            foreach (var item in itens)
                texto += item.Descricao + ",";

            // Drops the trailing comma. Items "A" and "B" build "A,B,", and Left keeps "A,B".
            texto = texto.Left(texto.Length - 1);

            return texto;
        }
    }
}
