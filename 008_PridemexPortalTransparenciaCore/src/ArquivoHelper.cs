/*
 * Static lookups for stored files and contract or bidding attachments. Each call resolves its data
 * source from the IoC container. Attachment calls pick the contract or bidding repository from the
 * EnumTipoAnexo value. The single-attachment lookup also cuts the extension off the file name
 * before returning it.
 */
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Core
{
    public static class ArquivoHelper
    {
        public static PTArquivo ObterArquivo(int id)
        {
            var business = IoC.TryResolve<IPTArquivoBusiness>();
            return business.Obter(id);
        }

        public static Anexo ObterAnexo(EnumTipoAnexo tipo, int id)
        {
            var anexo = new Anexo();
            switch (tipo)
            {
                case EnumTipoAnexo.Contrato:
                    var contratoRepository = IoC.TryResolve<IContratoRepository>();
                    anexo = contratoRepository.ObterAnexo(id);
                    break;
                case EnumTipoAnexo.Licitacao:
                    var licitacaoRepository = IoC.TryResolve<ILicitacaoRepository>();
                    anexo = licitacaoRepository.ObterAnexo(id);
                    break;
                default:
                    break;
            }

            // The last dot marks the extension. For "ata.final.pdf" indice is 9, so the name
            // becomes "ata.final" before special characters are removed.
            var indice = anexo.Nome.LastIndexOf('.');
            // If there is no dot, the whole name is kept, because Substring(0, Length) returns it
            // unchanged.
            if (indice < 0)
                indice = anexo.Nome.Length;
            anexo.Nome = anexo.Nome.Substring(0, indice).RemoveSpecialCharacters();

            return anexo;
        }

        public static IList<Anexo> ListarAnexos(EnumTipoAnexo tipo, int exercicio, int numero, string codigoModalidade)
        {
            // Stays null for any type other than Contrato or Licitacao, so callers get null rather
            // than an empty list.
            IList<Anexo> anexos = null;
            switch (tipo)
            {
                case EnumTipoAnexo.Contrato:
                    var contratoRepository = IoC.TryResolve<IContratoRepository>();
                    anexos = contratoRepository.ListarAnexos(exercicio, numero);
                    break;
                case EnumTipoAnexo.Licitacao:
                    var licitacaoRepository = IoC.TryResolve<ILicitacaoRepository>();
                    anexos = licitacaoRepository.ListarAnexos(exercicio, numero, codigoModalidade);
                    break;
                default:
                    break;
            }

            return anexos;
        }
    }
}
