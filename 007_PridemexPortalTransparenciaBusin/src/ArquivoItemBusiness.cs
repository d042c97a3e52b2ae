/*
 * Handles ArquivoItem records, pairing a file on disk with its repository row. The plain Obter,
 * Salvar, Excluir and listing methods pass straight to the repository without logging. SalvarItem
 * and ExcluirItem also write or delete the file and record a Log entry tagged with the ArquivoItem
 * table. Callers give SalvarItem a full path in NomArquivoItem, but only the bare file name is
 * stored, so ExcluirItem needs the folder passed back in.
 */
using System.Collections.Generic;
using System.IO;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Business
{
    public class ArquivoItemBusiness : BaseBusiness, IArquivoItemBusiness
    {
        private readonly IArquivoItemRepository _repArquivoItem;
        private readonly ILogBusiness _busLog;

        public ArquivoItemBusiness(IArquivoItemRepository repArquivoItem, ILogBusiness busLog)
        {
            _repArquivoItem = repArquivoItem;
            _busLog = busLog;
        }

        public ArquivoItem Obter(int id)
        {
            return _repArquivoItem.Obter(id);
        }

        public void Excluir(int id)
        {
            _repArquivoItem.Excluir(id);
        }

        public void Salvar(ArquivoItem arquivo)
        {
            _repArquivoItem.Salvar(arquivo);
        }

        public IList<ArquivoItem> Listar()
        {
            return _repArquivoItem.Listar();
        }

        public IList<ArquivoItem> ListarPorArquivo(int idArquivo)
        {
            return _repArquivoItem.ListarPorArquivo(idArquivo);
        }

        public IList<ArquivoItem> ListarAtivosPorTela(int idTela)
        {
            return _repArquivoItem.ListarAtivosPorTela(idTela);
        }

        [TransactionScope]
        public void SalvarItem(ArquivoItem arquivo, Stream stream)
        {
            // FileMode.Create overwrites any file already at that path.
            using (var fileStream = new FileStream(arquivo.NomArquivoItem, FileMode.Create, FileAccess.Write))
            {
                stream.CopyTo(fileStream);
                stream.Dispose();
                stream.Close();
            }

			// Strips the folder, so C:\docs\a.pdf becomes a.pdf before the row is saved.
			arquivo.NomArquivoItem = Path.GetFileName(arquivo.NomArquivoItem);
            arquivo.Id = _repArquivoItem.Salvar(arquivo);

            var log = new Log();
            log.NomTabela = EnumTabela.ArquivoItem.ToString();
            log.IdRegistro = arquivo.Id;
            // Logged as an insert regardless of any Id the item already carried.
            log.DesEvento = EnumTabelaEvento.Inseriu.ToString();
            log.DesLog = arquivo.Resumo;
            _busLog.Salvar(log);
        }

        [TransactionScope]
        public void ExcluirItem(int id, string caminhoArquivo)
        {
            var item = Obter(id);
            var resumo = item.Resumo;
            // The path is rebuilt by plain concatenation, so caminhoArquivo must end with a
            // separator: C:\docs\ plus a.pdf gives C:\docs\a.pdf. The file is removed before the
            // row, and File.Delete does not throw when the file is missing.
            File.Delete(caminhoArquivo + item.NomArquivoItem);
            _repArquivoItem.Excluir(id);

            var log = new Log();
            log.NomTabela = EnumTabela.ArquivoItem.ToString();
            log.IdRegistro = id;
            log.DesEvento = EnumTabelaEvento.Excluiu.ToString();
            log.DesLog = resumo;
            _busLog.Salvar(log);
        }
    }
}
