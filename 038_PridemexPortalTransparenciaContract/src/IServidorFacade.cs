using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="Servidor" /> e para os <see cref="BancoDados" /> de cada
    /// servidor.
    /// </summary>
    public interface IServidorFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        Servidor Obter(int id);
        Servidor ObterPorTipo(EnumTipoServidor tipo);
        void Excluir(int id);
        void Salvar(Servidor entidade);
        IList<BancoDados> ListarBancoDados(int idServidor);
        IList<Servidor> Listar();
        BancoDados ObterBancoDados(int id);
        void SalvarBancoDados(BancoDados banco);
        void ExcluirBancoDados(int id);

        /// <summary>
        /// Cria ou atualiza as tabelas próprias do portal (o site chama no início de cada sessão).
        /// </summary>
        void AtualizarVersao();
    }
}
