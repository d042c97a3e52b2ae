/*
 * Manages Arquivo records through the injected repository and writes an audit Log entry after each
 * save or delete. Each entry is tagged with the Arquivo table and the record's Resumo. Salvar
 * rejects a description already used by a different record. Excluir reads the summary before
 * deleting. InverterExibicao loads the record, toggles its visibility and routes it back through
 * Salvar, so the duplicate check and logging apply there too.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Business
{
    public class ArquivoBusiness : BaseBusiness, IArquivoBusiness
    {
        private readonly IArquivoRepository _repArquivo;
        private readonly ILogBusiness _busLog;

        public ArquivoBusiness(IArquivoRepository repArquivo, ILogBusiness busLog)
        {
            _repArquivo = repArquivo;
            _busLog = busLog;
        }

        public Arquivo Obter(int id)
        {
            return _repArquivo.Obter(id);
        }

        [TransactionScope]
        public void Salvar(Arquivo arquivo)
        {
            // [01].BACK - RETIRAR ESPAÇOS DA STRING
            var arquivoFormatado = arquivo.DesArquivo.TrimStart().TrimEnd();

            // [02].BACK - VERIFICA SE O ARQUIVO JÁ EXISTE CADASTRADO
            var entityComDesArquivo = _repArquivo.ObterPorDescricao(arquivoFormatado);
            // Captured before the repository call because Salvar assigns the Id; read afterwards,
            // a new record would look like a modification.
            var novoRegistro = (arquivo.Id == 0);

            // Saving is allowed when no record has the trimmed description or the match is this
            // record itself. Editing Id 5 whose description matches record 5 passes, while a new
            // record (Id 0) matching record 5 throws.
            if (entityComDesArquivo == null || arquivo.Id == entityComDesArquivo.Id)
            {
                arquivo.Id = _repArquivo.Salvar(arquivo);
                var log = new Log();
                log.NomTabela = EnumTabela.Arquivo.ToString();
                log.IdRegistro = arquivo.Id;
				log.DesEvento = novoRegistro ? EnumTabelaEvento.Inseriu.ToString() : EnumTabelaEvento.Modificou.ToString();
                log.DesLog = arquivo.Resumo;
                _busLog.Salvar(log);
            }
            else
            {
				throw new BusinessException(PortalTransparenciaMessages.ArquivoJaCadastrado);
            }
        }

        [TransactionScope]
        public void Excluir(int id)
        {
            // The summary is read first so the log still carries it once the row is gone.
            var resumo = Obter(id).Resumo;
            _repArquivo.Excluir(id);

            var log = new Log();
            log.NomTabela = EnumTabela.Arquivo.ToString();
            log.IdRegistro = id;
            log.DesEvento = EnumTabelaEvento.Excluiu.ToString();
            log.DesLog = resumo;
            _busLog.Salvar(log);
        }

        public IList<Arquivo> Listar()
        {
            return _repArquivo.Listar();
        }

        public IList<Arquivo> ListarPorTipoArquivo(int idTipoArquivo)
        {
            return _repArquivo.ListarPorTipoArquivo(idTipoArquivo);
        }

        [TransactionScope]
        public void InverterExibicao(int id)
        {
            var entity = Obter(id);
            entity.IsExibir = !entity.IsExibir;
            // A stored record's Id is nonzero, so this save is logged as Modificou.
            Salvar(entity);
        }
    }
}
