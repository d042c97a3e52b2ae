/*
 * Declares user account operations. It covers login authentication, password change and recovery
 * keys and email, saving users and groups, and linking Regra lists to users or groups, with
 * IObjectDataList paged listings.
 */
using System;
using System.Collections.Generic;
using Pridemex.Domain.Entities;

namespace Pridemex.Domain.Facade {
    /// <summary>
    /// Facade para a entidade <see cref="Usuario" />.
    /// </summary>
    /// <remarks>
    /// Ver também: <a href="http://martinfowler.com/eaaCatalog/remoteFacade.html">Martin Fowler's Catalog - Remote Facade</a>.
    /// </remarks>
    public interface IUsuarioFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result> {
        bool Autenticar(string login, string senha);
        bool ValidarResposta(Int32 id, string resposta);
        bool ValidarChaveRecuperacaoSenha(Int32 id, string chave);
        string GerarChaveRecuperacaoSenha(Int32 id);
        void Salvar(Usuario e);
        /// <summary>
        /// Salvar is overloaded: a Usuario selects the first overload, and an IUsuarioCustom from
        /// Domain.Identity selects this one.
        /// </summary>
        void Salvar(Domain.Identity.IUsuarioCustom e);
        /// <summary>
        /// All three password-change methods take the new password twice, as novaSenha and
        /// confirmaSenha. They differ only in the proof they take: current senha, resposta or
        /// token.
        /// </summary>
        void AlterarSenha(Int32 id,string senha, string novaSenha, string confirmaSenha);
        void AlterarSenhaResposta(Int32 id, string resposta, string novaSenha, string confirmaSenha);
        void AlterarSenhaToken(Int32 id, string token, string novaSenha, string confirmaSenha);
        Usuario Obter(Int32 id);
        /// <summary>
        /// The string overload accepts either a login or an email, while the Int32 overload fetches
        /// by id.
        /// </summary>
        Usuario Obter(string loginOuEmail);
        IList<Usuario> Listar();
        void SalvarGrupo(GrupoUsuario e);
        GrupoUsuario ObterGrupo(int id);
        IList<GrupoUsuario> ListarGrupo();
        void ExcluirGrupo(int id);
        void VincularRegra(Usuario Usuario, IList<Regra> regras);
        void VincularRegra(GrupoUsuario Grupo, IList<Regra> regras);
        void VincularGrupoRegra(int idGrupo, IList<Regra> regras);
        /// <summary>
        /// The params overload lets callers pass Regra items directly instead of building an IList.
        /// </summary>
        void VincularGrupoRegra(int idGrupo, params Regra[] filhos);
        IList<Regra> ListarRegra();
        IList<Regra> ListarRegraPorUsuario(int idUsuario);
        IList<Regra> ListarRegraPorGrupo(int idGrupo);
        IList<Regra> ListarRegraRaizPorSistema();
        Foundation.Core.IObjectDataList ListarPaginado(Foundation.Core.IObjectDataList obj);
        Foundation.Core.IObjectDataList ListarGrupoPaginado(Foundation.Core.IObjectDataList obj);
        Foundation.Core.IObjectDataList ListarRegraPaginado(Foundation.Core.IObjectDataList obj);
        Foundation.Core.IObjectDataList ListarRegraFilhosPaginado(Foundation.Core.IObjectDataList obj, Int32 idPai, Int32 idGrupo);
        Foundation.Core.IObjectDataList ListarRegraLegendaVinculada(Foundation.Core.IObjectDataList obj, Int32 idGrupo);
        void EnviarEmailRecuperacaoSenha(int idUsuario);
    }
}
