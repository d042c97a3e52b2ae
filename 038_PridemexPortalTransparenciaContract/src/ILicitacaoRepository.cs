/*
 * Extends the generic tender repository with the search, a list of years, attachment reads and the
 * winners of a tender.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Licitacao" />.
    /// </summary>
    public interface ILicitacaoRepository : IRepository<Licitacao>
    {
        IList<Licitacao> Pesquisar(DateTime inicial, DateTime final, EnumModalidade modalidade, EnumStatusLicitacao status, int fornecedor);
        IList<int> ListarExercicios();
        Anexo ObterAnexo(int id);
        /// <summary>
        /// The modality is a string here and in ListarVencedores, not an EnumModalidade, so a
        /// caller that holds the enum has to turn it into a string first.
        /// </summary>
        IList<Anexo> ListarAnexos(int exercicio, int numero, string codigoModalidade);
        /// <summary>
        /// Returns FornecedorCompras entries keyed by ano, numero and modalidade.
        /// </summary>
        IList<FornecedorCompras> ListarVencedores(int ano, int numero, string modalidade);
    }
}
