using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Tela"/>. As listagens sem sistema informado usam o sistema
    /// corrente e incluem as telas comuns a todos os sistemas.
    /// </summary>
    public interface ITelaRepository : IRepository<Tela>
    {
        /// <summary>
        /// Salva as telas dentro de um único CommitSafe.
        /// </summary>
        void Salvar(IList<Tela> lista);

        /// <summary>
        /// Salva as telas uma a uma, sem CommitSafe próprio.
        /// </summary>
        void SalvarSafe(IList<Tela> lista);

        /// <summary>
        /// Substitui a árvore de telas do sistema, vinculando cada tela à regra de nome
        /// <see cref="Tela.NomeRegra"/>; sem <paramref name="requerRegra"/>, a regra que falta é
        /// criada.
        /// </summary>
        void Salvar(EnumSistema sistema, IList<Tela> lista, bool requerRegra);

        /// <summary>
        /// Lista o menu visível ao usuário logado.
        /// </summary>
        IList<MenuContract> ListarTelaMenu();

        /// <summary>
        /// Lista as telas folha acessíveis ao usuário logado.
        /// </summary>
        IList<TelaContract> ListarTelasUsuario();

        IList<Tela> ListarPorSistema();

        /// <summary>
        /// Lista só as telas do sistema, sem as comuns.
        /// </summary>
        IList<Tela> ListarPorSistema(EnumSistema sistema);

        /// <summary>
        /// Lista as telas com caminho do sistema corrente.
        /// </summary>
        IList<Tela> ListarRoteamento();
    }
}
