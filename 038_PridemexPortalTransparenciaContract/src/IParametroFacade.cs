/*
 * Declares the facade contract for Parametro: lookup by id and by EnumTipoParametro, deletion by
 * id, listing, and saving one entity or a list.
 */
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="Parametro" />.
    /// </summary>
    public interface IParametroFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        Parametro Obter(int id);
        Parametro ObterPorTipo(EnumTipoParametro tipo);
        void Excluir(int id);
        /// <summary>
        /// Saves a whole list in one call; the overload below takes a single entity.
        /// </summary>
        void Salvar(IList<Parametro> e);
        void Salvar(Parametro e);
        IList<Parametro> Listar();
    }
}
