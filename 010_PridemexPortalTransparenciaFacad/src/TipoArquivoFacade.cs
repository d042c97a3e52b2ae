/*
 * Exposes file-type save, fetch by id, delete, list-all and list-by-screen operations by passing
 * each call and its result straight through to the injected business object, adding no logic of
 * its own beyond the [AutoResult] marking on each method.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Facade
{
    public class TipoArquivoFacade : BaseFacade, ITipoArquivoFacade
    {
        private readonly ITipoArquivoBusiness _busTipoArquivo;

        /// <summary>
        /// The constructor does not check for null, so a null business object would only fail on
        /// the first call.
        /// </summary>
        public TipoArquivoFacade(ITipoArquivoBusiness busTipoArquivo)
        {
            _busTipoArquivo = busTipoArquivo;
        }

        [AutoResult]
        public void Salvar(TipoArquivo TipoArquivo)
        {
            _busTipoArquivo.Salvar(TipoArquivo);
        }

        [AutoResult]
        public TipoArquivo Obter(int id)
        {
            return _busTipoArquivo.Obter(id);
        }

        [AutoResult]
        public void Excluir(int id)
        {
            _busTipoArquivo.Excluir(id);
        }

        [AutoResult]
        public IList<TipoArquivo> Listar()
        {
            return _busTipoArquivo.Listar();
        }

        [AutoResult]
        public IList<TipoArquivo> ListarPorTela(Int32 idTela)
        {
            // idTela is passed on unchanged; any filtering happens in the business layer.
            return _busTipoArquivo.ListarPorTela(idTela);
        }
    }
}
