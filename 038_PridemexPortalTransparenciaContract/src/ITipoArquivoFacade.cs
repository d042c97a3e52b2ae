/*
 * Declares the facade contract for TipoArquivo, with the same five members as
 * ITipoArquivoBusiness.
 */
using System;
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="TipoArquivo" />.
    /// </summary>
    public interface ITipoArquivoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        void Salvar(TipoArquivo TipoArquivo);
        TipoArquivo Obter(int id);
        void Excluir(int id);
        IList<TipoArquivo> Listar();
        /// <summary>
        /// idTela is the same key that ITipoArquivoRepository.ListarPorTela filters on.
        /// </summary>
        IList<TipoArquivo> ListarPorTela(Int32 idTela);
    }
}
