/*
 * Contract for PessoaJuridicaDado: save, fetch by Id, list all and delete by Id, with no paged
 * listing.
 */
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="PessoaJuridicaDado"/>.
    /// </summary>
    public interface IPessoaJuridicaDadoBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Salvar returns nothing, so callers learn of any outcome only through the inherited
        /// IResultBag&lt;Result&gt;.
        /// </summary>
        void Salvar(PessoaJuridicaDado e);

        IList<PessoaJuridicaDado> Listar();

        PessoaJuridicaDado Obter(int id);

        void Excluir(int id);
    }
}
