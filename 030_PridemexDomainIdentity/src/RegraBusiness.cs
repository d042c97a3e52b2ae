/*
 * Manages rules (Regra) and their links to users and user groups by passing every operation to the
 * injected rule repository. Writes and link changes carry the TransactionScope attribute and reads
 * do not. Only the bulk save checks its input before delegating.
 */
using System.Collections.Generic;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Identity
{
    /// <summary>
    /// Business para <see cref="Regra"/>
    /// </summary>
    /// <see cref="Regra"/>
    /// <see cref="IRegraBusiness"/>
    public class RegraBusiness : BaseBusiness, IRegraBusiness
    {
        private readonly IRegraRepository _rep;

        public RegraBusiness(IRegraRepository rep)
        {
            _rep = rep;
        }

        [TransactionScope]
        public void Salvar(EnumSistema sistema, IList<Regra> lista)
        {
            // The whole list is validated with the "INSERIR" rule set before anything is saved, so
            // if ValidateThrow throws, no rule in the list reaches the repository.
            lista.ValidateThrow("INSERIR");
            _rep.Salvar(sistema, lista);
        }

        /// <summary>
        /// The two Vincular overloads differ only in whether rules are linked to a group or to a
        /// single user.
        /// </summary>
        [TransactionScope]
        public void Vincular(GrupoUsuario e, IList<Regra> lista)
        {
            _rep.Vincular(e, lista);
        }

        [TransactionScope]
        public void Vincular(Usuario e, IList<Regra> lista)
        {
            _rep.Vincular(e, lista);
        }

        [TransactionScope]
        public void VincularGrupo(int idGrupo, IList<Regra> lista)
        {
            _rep.VincularGrupo(idGrupo, lista);
        }

        /// <summary>
        /// The params form lets callers list rules inline, as in VincularGrupo(3, a, b), instead of
        /// building a list first.
        /// </summary>
        [TransactionScope]
        public void VincularGrupo(int idGrupo, params Regra[] filhos)
        {
            _rep.VincularGrupo(idGrupo, filhos);
        }

        public IList<Regra> ListarPorUsuario(int idUsuario)
        {
            return _rep.ListarPorUsuario(idUsuario);
        }

        public IList<Regra> ListarPorGrupo(int idGrupo)
        {
            return _rep.ListarPorGrupo(idGrupo);
        }

        /// <summary>
        /// This overload takes no argument and leaves the choice of system to the repository; the
        /// next one names the system through EnumSistema.
        /// </summary>
        public IList<Regra> ListarPorSistema()
        {
            return _rep.ListarPorSistema();
        }

        public IList<Regra> ListarPorSistema(EnumSistema sistema)
        {
            return _rep.ListarPorSistema(sistema);
        }

        public IList<Regra> ListarRaizPorSistema()
        {
            return _rep.ListarRaizPorSistema();
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }

        /// <summary>
        /// Both the parent rule id and the group id go to the repository together with the paging
        /// request.
        /// </summary>
        public IObjectDataList ListarFilhosPaginado(IObjectDataList obj, int idPai, int idGrupo)
        {
            return _rep.ListarFilhosPaginado(obj, idPai, idGrupo);
        }

        public IObjectDataList ListarLegendaVinculada(IObjectDataList obj, int idGrupo)
        {
            return _rep.ListarLegendaVinculada(obj, idGrupo);
        }
    }
}
