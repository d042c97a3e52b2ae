/*
 * Contract for PessoaFisicaDado: save, fetch by Id, list all and delete by Id, with no paged
 * listing.
 */
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="PessoaFisicaDado"/>.
    /// </summary>
    public interface IPessoaFisicaDadoBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Salvar returns nothing, so callers learn of any outcome only through the inherited
        /// IResultBag&lt;Result&gt;.
        /// </summary>
        void Salvar(PessoaFisicaDado e);

        PessoaFisicaDado Obter(int id);

        IList<PessoaFisicaDado> Listar();

        void Excluir(int id);
    }
}
