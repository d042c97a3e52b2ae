using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="Regra"/> (permissões) e dos vínculos com usuários e grupos.
    /// </summary>
    public interface IRegraBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Valida (regras "INSERIR") e substitui a árvore de regras do sistema.
        /// </summary>
        void Salvar(EnumSistema sistema, IList<Regra> lista);

        void Vincular(GrupoUsuario e, IList<Regra> lista);

        void Vincular(Usuario e, IList<Regra> lista);

        void VincularGrupo(int idGrupo, IList<Regra> lista);

        void VincularGrupo(int idGrupo, params Regra[] filhos);

        IList<Regra> ListarPorUsuario(int idUsuario);

        IList<Regra> ListarPorGrupo(int idGrupo);

        IList<Regra> ListarPorSistema();

        IList<Regra> ListarPorSistema(EnumSistema sistema);

        IList<Regra> ListarRaizPorSistema();

        IObjectDataList ListarPaginado(IObjectDataList obj);

        IObjectDataList ListarFilhosPaginado(IObjectDataList obj, int idPai, int idGrupo);

        IObjectDataList ListarLegendaVinculada(IObjectDataList obj, int idGrupo);
    }
}
