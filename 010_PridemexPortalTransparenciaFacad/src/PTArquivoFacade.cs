/*
 * Exposes operations on PTArquivo records: saving, fetching one by id, listing by screen, name or
 * filter, two check routines, transfer and delete. Each method passes its arguments unchanged to
 * the injected business object and returns its result as is. The facade itself adds no logic, and
 * every method carries the AutoResult attribute.
 */
namespace Pridemex.PortalTransparencia.Facade
{
    using System.Collections.Generic;
    using Foundation.Core;
    using Foundation.Core.Aspect;
    using Pridemex.PortalTransparencia.Contract;
    using Pridemex.PortalTransparencia.Entities;

    public class PTArquivoFacade : BaseFacade, IPTArquivoFacade
    {
        /// <summary>
        /// Set once in the constructor and shared by every method, so all behaviour depends on the
        /// business implementation supplied.
        /// </summary>
        private readonly IPTArquivoBusiness _bus;

        public PTArquivoFacade(IPTArquivoBusiness bus)
        {
            _bus = bus;
        }

        [AutoResult]
        public void Salvar(IList<PTArquivo> list)
        {
            _bus.Salvar(list);
        }

        [AutoResult]
        public PTArquivo Obter(int id)
        {
            return _bus.Obter(id);
        }

        [AutoResult]
        public IList<PTArquivo> Listar()
        {
            return _bus.Listar();
        }

        [AutoResult]
        public IList<PTArquivo> ListarPorTela(EnumTela tela)
        {
            return _bus.ListarPorTela(tela);
        }

        [AutoResult]
        public IList<PTArquivo> ListarPorNome(string NomeArquivo)
        {
            return _bus.ListarPorNome(NomeArquivo);
        }
        
        [AutoResult]
        public int[] ListarIdPorFiltro(EnumTela tela, string filtro)
        {
            return _bus.ListarIdPorFiltro(tela, filtro);
        }

        [AutoResult]
        public IList<PTArquivo> ListarEstruturaPorTela(EnumTela tela)
        {
            return _bus.ListarEstruturaPorTela(tela);
        }
             
        [AutoResult]
        public void VerificarArquivosSemDados(string serverPath)
        {
            _bus.VerificarArquivosSemDados(serverPath);
        }

        [AutoResult]
        public void VerificarArquivosSemTexto()
        {
            _bus.VerificarArquivosSemTexto();
        }

        [AutoResult]
        public void Transferir(int idDestino, List<PTArquivo> arquivos)
        {
            _bus.Transferir(idDestino, arquivos);
        }

        [AutoResult]
        public void Excluir(int id)
        {
            _bus.Excluir(id);
        }
    }
}
