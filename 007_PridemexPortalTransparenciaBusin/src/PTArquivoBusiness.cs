/*
 * Business rules for PTArquivo records, which form a parent/child tree through IdPai, built on an
 * IPTArquivoRepository with logging through ILogBusiness. The batch Salvar validates the list,
 * restores stored Dados and Texto on changed rows, saves them, deletes the direct children of rows
 * flagged Excluido and logs every row that has an action. Transferir moves records under a new
 * parent and logs each move as "Transferido". The list queries sort by Ordem then Nome. Two
 * maintenance routines fill in missing Dados from files on disk and missing Texto from PDF
 * content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Business
{
    public class PTArquivoBusiness : BaseBusiness, IPTArquivoBusiness
    {
        private readonly IPTArquivoRepository _rep;
        private readonly ILogBusiness _busLog;
        public PTArquivoBusiness(IPTArquivoRepository rep, ILogBusiness busLog)
        {
            _rep = rep;
            _busLog = busLog;
        }

        public PTArquivo Obter(int id)
        {
            return _rep.Obter(id);
        }

        public IList<PTArquivo> ObterPorIdPai(int idPai)
        {
            return _rep.ObterPorIdPai(idPai);
        }

        [TransactionScope]
        public void Salvar(PTArquivo PTArquivo)
        {
            _rep.Salvar(PTArquivo);
        }

        [TransactionScope]
        public void Salvar(IList<PTArquivo> list)
        {
            //VALIDA LISTA
            list.ValidateThrow("INSERIR");

            //ATUALIZO OS DADOS PARA AS ALTERAÇÕES PARA TER CLAREZA NA INFORMAÇÃO DA MUDANÇA
            AtualizarDados(list);

            //SALVA OS REGISTROS
            _rep.Salvar(list);

            //EXCLUI OS DESNECESSÁRIOS
            ExcluirNaoUtilizados(list);

            //GRAVA LOG
            SalvarLog(list);
        }

        private void AtualizarDados(IList<PTArquivo> list)
        {
            // HasFlag also matches rows whose Acao combines Alterado with other flags. Only rows
            // that already have an Id are reloaded, and a row is left as sent when nothing is
            // found for its Id.
            foreach (var update in list.Where(x => x.Acao.HasFlag(EnumTipoAcao.Alterado)))
            {
                if (update.Id > 0)
                {
                    var arq = Obter(update.Id);
                    if (arq.IsNotEmpty())
                    {
                        // Dados and Texto always come from the stored record, so values sent by
                        // the caller for these two fields are discarded on changes.
                        update.Dados = arq.Dados;
                        update.Texto = arq.Texto;
                    }
                }
            }
        }

        private void SalvarLog(IList<PTArquivo> list)
        {
            // Rows whose Acao is Nenhuma get no log entry.
            foreach (var x in list.Where(x => x.Acao != EnumTipoAcao.Nenhuma))
            {
                SalvarLog(x);
            }
        }

        private void SalvarLog(PTArquivo arq, bool transferencia = false)
        {
            // DesEvento holds the name of the Acao value, or "Transferido" when called from
            // Transferir.
            var log = new Log()
            {
                NomTabela = "PTArqu",
                IdRegistro = arq.Id,
                DesEvento = transferencia ? "Transferido" : arq.Acao.ToString(),
                DesLog = arq.ResumoLog,
            };
            _busLog.Salvar(log);
        }

        [TransactionScope]
        public void Transferir(int idDestino, List<PTArquivo> arquivos)
        {
            foreach (var item in arquivos)
            {
                // Only the Id of each given item is used, and the record is reloaded before it is
                // moved.
                var arq = Obter(item.Id);
                arq.Acao = EnumTipoAcao.Alterado;
                arq.IdPai = idDestino;
                _rep.Salvar(arq);

                SalvarLog(arq, true);
            }
        }

        [TransactionScope]
        public void Excluir(int id)
        {
            _rep.Excluir(id);
        }

        /// <summary>
        /// For every row marked for deletion, all of its direct children left in the database are
        /// deleted too.
        /// </summary>
        private void ExcluirNaoUtilizados(IList<PTArquivo> list)
        {
            foreach (var item in list.Where(x => x.Acao.HasFlag(EnumTipoAcao.Excluido)))
            {
                var filhos = ObterPorIdPai(item.Id);
                foreach (var filho in filhos)
                {
                    Excluir(filho.Id);
                }
            }
        }

        public IList<PTArquivo> Listar()
        {
            return _rep.Listar();
        }

        public IList<PTArquivo> ListarPorTela(EnumTela tela)
        {
            var list = _rep.ListarPorTela(tela.AsInt());

            //SELECIONA APENAS O PAI
            foreach (var item in list)
            {
                // A row is hidden or shown by the state it has when it is reached in list order,
                // so hiding cascades only forward. With [A hidden with child B, B with child C,
                // C], A hides B and then B hides C. With [B, A, C], B is visited while still
                // shown, so C stays shown.
                if (!item.IsExibir && item.Filhos.Any())
                {
                    foreach (var filho in item.Filhos)
                    {
                        // FirstOrDefault gives null when the child is not in the list, and that
                        // child is then skipped.
                        var toDes = list.FirstOrDefault(x => x.Id == filho.Id);
                        if (toDes != null)
                            toDes.IsExibir = false;
                    }
                }
            }

            var ret = list.OrderBy(x => x.Ordem).ThenBy(x => x.Nome).ToList();
            return ret;
        }

        public IList<PTArquivo> ListarPorNome(string NomeArquivo)
        {
            var list = _rep.ListarPorNome(NomeArquivo);
            var ret = list.OrderBy(x => x.Ordem).ThenBy(x => x.Nome).ToList();
            return ret;
        }

        public IList<PTArquivo> ListarEstruturaPorTela(EnumTela tela)
        {
            var list = _rep.ListarEstruturaPorTela(tela.AsInt());
            var ret = list.OrderBy(x => x.Ordem).ThenBy(x => x.Nome).ToList();
            return ret;
        }

        public int[] ListarIdPorFiltro(EnumTela tela, string filtro)
        {
            var query = _rep.ListarSimples(tela.AsInt());
            // This overwrites Nome on the loaded objects with its FormatoPadrao form. The filter
            // is matched against that normalized Nome and Resumo, but against Texto as stored. The
            // filter itself is used as given.
            query.ForEach(x => x.Nome = x.Nome.FormatoPadrao());
            var match = query.Where(x => x.Nome.Contains(filtro) || (x.Texto.IsNotEmpty() && x.Texto.Contains(filtro)) || (x.Resumo.IsNotEmpty() && x.Resumo.FormatoPadrao().Contains(filtro)));
            return match.Select(x => x.Id).ToArray();
        }

        public void VerificarArquivosSemDados(String serverPath)
        {
            var list = _rep.ListarArquivosSemDados();
            foreach (var arq in list)
            {
                // The path is plain concatenation, so serverPath must end with a separator. For
                // example, "C:\files" plus "a.pdf" gives "C:\filesa.pdf".
                var filePath = serverPath + arq.Nome;
                // Rows whose file does not exist are skipped and keep their missing data.
                if (System.IO.File.Exists(filePath))
                {
                    arq.Acao = EnumTipoAcao.Alterado;
                    arq.Dados = System.IO.File.ReadAllBytes(filePath);
                    _rep.Salvar(arq);
                }
            }
        }

        public void VerificarArquivosSemTexto()
        {
            var list = _rep.ListarArquivosSemTexto();
            foreach (var arq in list)
            {
                // Only rows that have Dados and whose Nome maps to the PDF export format are given
                // text.
                if (arq.Dados.IsNotEmpty() && arq.Nome.GetExportFormat() == EnumExportFormat.PDF)
                {
                    arq.Texto = PdfHelper.GetString(arq.Dados);
                    _rep.Salvar(arq);
                }
            }
        }
    }
}
