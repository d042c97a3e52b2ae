using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Servidor" />.
    /// </summary>
    public interface IServidorBusiness : IBusiness, IResultBag<Result>
    {
        void Salvar(Servidor e);
        Servidor Obter(int id);
        void Excluir(int id);
        Servidor ObterPorTipo(EnumTipoServidor tipo);
        IList<Servidor> Listar();

        /// <summary>
        /// Cria ou atualiza as tabelas próprias do portal.
        /// </summary>
        void AtualizarVersao();
    }
}
