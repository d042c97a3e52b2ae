/*
 * Business contract for parameters: saving one or a list, lookup by id or by EnumTipoParametro,
 * deletion and listing.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Parametro" />.
    /// </summary>
    public interface IParametroBusiness : IBusiness, IResultBag<Result>
    {
        void Salvar(Parametro e);
        void Salvar(IList<Parametro> list);
        Parametro Obter(int id);
        /// <summary>
        /// Looks up by parameter type and returns a single Parametro, not a list.
        /// </summary>
        Parametro ObterPorTipo(EnumTipoParametro tipo);
        void Excluir(int id);
        IList<Parametro> Listar();
    }
}
