using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Servidor" />.
    /// </summary>
    public interface IServidorRepository : IRepository<Servidor>
    {
        Servidor ObterPorTipo(EnumTipoServidor tipo);

        /// <summary>
        /// Cria ou atualiza as tabelas próprias do portal; cada passo verifica antes de agir, por isso
        /// pode ser executado repetidas vezes.
        /// </summary>
        void AtualizarVersao();
        void CreatePTPara();
        void CreateCCCabeRela();
        void Alter();
    }
}
