/*
 * Manages TipoArquivo records through the repository and writes a Log entry tagged with the
 * TipoArquivo table and the record's Resumo after each save or delete. Salvar performs no
 * duplicate check. It decides between insert and modify from the Id held before saving. Listing by
 * screen is delegated unchanged to the repository.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Business
{
    public class TipoArquivoBusiness : BaseBusiness, ITipoArquivoBusiness
    {
        private readonly ITipoArquivoRepository _repTipoArquivo;
        private readonly ILogBusiness _busLog;

        public TipoArquivoBusiness(ITipoArquivoRepository repTipoArquivo, ILogBusiness busLog)
        {
            _repTipoArquivo = repTipoArquivo;
            _busLog = busLog;
        }

        [TransactionScope]
        public void Salvar(TipoArquivo tipoArquivo)
        {
            // [01].BACK - VERIFICA SE O REGISTRO É NOVO
            var novoRegistro = (tipoArquivo.Id == 0);

            tipoArquivo.Id = _repTipoArquivo.Salvar(tipoArquivo);

			// [03].BACK - LOG
            var log = new Log();
            log.NomTabela = EnumTabela.TipoArquivo.ToString();
            log.IdRegistro = tipoArquivo.Id;
            log.DesEvento = novoRegistro ? EnumTabelaEvento.Inseriu.ToString() : 
				EnumTabelaEvento.Modificou.ToString();
			log.DesLog = tipoArquivo.Resumo;
			_busLog.Salvar(log);
        }

        public TipoArquivo Obter(int id)
        {
            return _repTipoArquivo.Obter(id);
        }

        [TransactionScope]
        public void Excluir(int id)
        {
            // Resumo is read before deletion so the log can still describe the removed row.
            var resumo = Obter(id).Resumo;
            _repTipoArquivo.Excluir(id);

            var log = new Log();
            log.NomTabela = EnumTabela.TipoArquivo.ToString();
            log.IdRegistro = id;
            log.DesEvento = EnumTabelaEvento.Excluiu.ToString();
            log.DesLog = resumo;
            _busLog.Salvar(log);
        }

        public IList<TipoArquivo> Listar()
        {
            return _repTipoArquivo.Listar();
        }

        public IList<TipoArquivo> ListarPorTela(int idTela)
        {
            return _repTipoArquivo.ListarPorTela(idTela);
        }
    }
}
