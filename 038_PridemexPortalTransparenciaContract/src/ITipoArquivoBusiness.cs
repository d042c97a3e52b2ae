/*
 * Declares the business contract for TipoArquivo: save, lookup and delete by id, full listing, and
 * a listing narrowed by an idTela number.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="TipoArquivo" />.
    /// </summary>
    public interface ITipoArquivoBusiness : IBusiness, IResultBag<Result>
    {
        void Salvar(TipoArquivo tipoArquivo);
        TipoArquivo Obter(int id);
        void Excluir(int id);
        IList<TipoArquivo> Listar();
        IList<TipoArquivo> ListarPorTela(int idTela);
    }
}
