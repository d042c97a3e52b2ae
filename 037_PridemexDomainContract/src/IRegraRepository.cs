using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Regra"/> e dos seus vínculos com usuários e grupos. Sem sistema
    /// informado, vale o sistema corrente.
    /// </summary>
    public interface IRegraRepository : IRepository<Regra>
    {
        /// <summary>
        /// Substitui a árvore de regras do sistema, levando os vínculos das regras antigas para as
        /// novas de mesmo nome.
        /// </summary>
        void Salvar(EnumSistema sistema, IList<Regra> lista);

        Regra ObterPorNome(EnumSistema sistema, string nome);

        /// <summary>
        /// Indica se uma das regras, vinculada à tela, está nos grupos do usuário logado.
        /// </summary>
        bool HasRegra(string[] regras, string tela);

        /// <summary>
        /// Lista as regras do sistema corrente e as comuns a todos os sistemas.
        /// </summary>
        IList<Regra> ListarPorSistema();

        /// <summary>
        /// Lista as regras do sistema e as comuns a todos os sistemas.
        /// </summary>
        IList<Regra> ListarPorSistema(EnumSistema sistema);

        /// <summary>
        /// Lista as regras do sistema corrente marcando as aplicadas ao usuário.
        /// </summary>
        IList<Regra> ListarPorUsuario(int idUsuario);

        /// <summary>
        /// Lista as regras do sistema corrente (sem as comuns) dos grupos do usuário logado.
        /// </summary>
        IList<Regra> ListarPorUsuarioSistema();

        /// <summary>
        /// Lista as regras do sistema marcando as aplicadas ao usuário, diretamente ou por grupo.
        /// </summary>
        IList<Regra> ListarPorUsuario(int idUsuario, EnumSistema sistema);

        /// <summary>
        /// Lista as regras do sistema corrente marcando as aplicadas ao grupo.
        /// </summary>
        IList<Regra> ListarPorGrupo(int idGrupo);

        IList<Regra> ListarPorGrupo(int idGrupo, EnumSistema sistema);

        IList<Regra> ListarRaizPorSistema();

        /// <summary>
        /// Lista em árvore as regras que o usuário logado pode usar (todas, para o admin).
        /// </summary>
        IList<Regra> ListarRegrasUsuario();

        IObjectDataList ListarFilhosPaginado(IObjectDataList obj, int idPai, int idGrupo);

        /// <summary>
        /// Lista as regras folha vinculadas ao grupo; a legenda vem precedida pela do pai quando o
        /// pai também está vinculado.
        /// </summary>
        IObjectDataList<RegraLegendaContract> ListarLegendaVinculada(IObjectDataList obj, int idGrupo);

        void Vincular(Usuario e, IList<Regra> lista);

        void Vincular(GrupoUsuario e, IList<Regra> lista);

        /// <summary>
        /// Substitui os vínculos do grupo com as regras do sistema corrente.
        /// </summary>
        void VincularGrupo(int idGrupo, IList<Regra> lista);

        /// <summary>
        /// Aplica ou retira as regras conforme <see cref="Regra.IsAplicado"/>, ajustando o vínculo
        /// das regras pai.
        /// </summary>
        void VincularGrupo(int idGrupo, params Regra[] filhos);
    }
}
