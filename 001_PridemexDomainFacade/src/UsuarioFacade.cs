/*
 * Exposes user, user-group and rule operations by forwarding each call to one of three business
 * objects supplied at construction. Every method except the virtual Salvar(IUsuarioCustom) carries
 * [AutoResult] and has no logic of its own. Arguments and results pass straight through, so
 * validation, persistence and failure behaviour belong to the business layer. User members go to
 * _bus, group members to _busGrupo, and rule linking and listing to _busRegra. No other state is
 * kept, so calls need no particular order.
 */
using System.Collections.Generic;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Identity;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Facade {
    public class UsuarioFacade : BaseFacade, IUsuarioFacade {

		private readonly IUsuarioBusiness _bus;
		private readonly IGrupoUsuarioBusiness _busGrupo;
		private readonly IRegraBusiness _busRegra;
		
		/// <summary>
		/// The three dependencies are stored as given and never replaced, so every call on this
		/// instance reaches the same business objects.
		/// </summary>
		public UsuarioFacade(IUsuarioBusiness bus, IGrupoUsuarioBusiness busGrupo, IRegraBusiness busRegra) {
			_bus = bus;
			_busGrupo = busGrupo;
			_busRegra = busRegra;
		}
		
		#region Usuario
		[AutoResult]
		public void Salvar(Usuario e)
		{
			_bus.Salvar(e);
		}
		/// <summary>
		/// Unwraps the custom wrapper and saves only its Usuario, so nothing else the wrapper
		/// carries is passed on; being virtual, subclasses can replace this step.
		/// </summary>
		public virtual void Salvar(IUsuarioCustom e)
		{
			// Routes through the Usuario overload instead of calling _bus directly, so both save
			// paths end at the same method.
			this.Salvar(e.Usuario);
		}
		
		[AutoResult]
		public bool Autenticar(string login, string senha)
		{
			return _bus.Autenticar(login, senha);
		}

	    [AutoResult]
	    public void AlterarSenha(int id, string senha, string novaSenha, string confirmaSenha)
	    {
	        _bus.AlterarSenha(id, senha, novaSenha, confirmaSenha);
	    }

	    [AutoResult]
	    public void AlterarSenhaResposta(int id, string resposta, string novaSenha, string confirmaSenha)
	    {
	        _bus.AlterarSenhaResposta(id, resposta, novaSenha, confirmaSenha);
	    }

	    [AutoResult]
	    public void AlterarSenhaToken(int id, string token, string novaSenha, string confirmaSenha)
	    {
	        _bus.AlterarSenhaToken(id, token, novaSenha, confirmaSenha);
	    }

	    [AutoResult]
	    public bool ValidarChaveRecuperacaoSenha(int id, string chave)
	    {
	        return _bus.ValidarChaveRecuperacaoSenha(id, chave);
	    }

	    [AutoResult]
	    public bool ValidarResposta(int id, string resposta)
	    {
	        return _bus.ValidarResposta(id, resposta);
	    }

	    [AutoResult]
	    public string GerarChaveRecuperacaoSenha(int id)
	    {
	        return _bus.GerarChaveRecuperacaoSenha(id);
	    }

        [AutoResult]
        public void EnviarEmailRecuperacaoSenha(int idUsuario)
        {
            _bus.EnviarEmailRecuperacaoSenha(idUsuario);
        }

        [AutoResult]
        public Usuario Obter(int id)
		{
			return _bus.Obter(id);
		}

		[AutoResult]
		public Usuario Obter(string loginOuEmail)
		{
			return _bus.Obter(loginOuEmail);
		}

		[AutoResult]
		public IList<Usuario> Listar()
		{
			return _bus.Listar();
		}

		/// <summary>
		/// The paging object is handed down, and whatever the business layer returns comes back
		/// unchanged.
		/// </summary>
		[AutoResult]
		public IObjectDataList ListarPaginado(IObjectDataList obj)
		{
			return _bus.ListarPaginado(obj);
		}
		#endregion
		
		#region Grupo
		[AutoResult]
		public void SalvarGrupo(GrupoUsuario e)
		{
			_busGrupo.Salvar(e);
		}

		[AutoResult]
		public GrupoUsuario ObterGrupo(int id)
		{
			return _busGrupo.Obter(id);
		}

		[AutoResult]
		public IList<GrupoUsuario> ListarGrupo()
		{
			return _busGrupo.Listar();
		}

		[AutoResult]
		public IObjectDataList ListarGrupoPaginado(IObjectDataList obj)
		{
			return _busGrupo.ListarPaginado(obj);
		}
		
		[AutoResult]
		public void ExcluirGrupo(int id)
		{
			_busGrupo.Excluir(id);
		}
		#endregion
		
		#region Regra
		/// <summary>
		/// The Usuario and GrupoUsuario overloads are chosen by the argument's compile-time type; a
		/// bare null literal matches both and will not compile without a cast.
		/// </summary>
		[AutoResult]
		public void VincularRegra(Usuario e, IList<Regra> lista)
		{
			_busRegra.Vincular(e, lista);
		}
		
		[AutoResult]
		public void VincularRegra(GrupoUsuario e, IList<Regra> lista)
		{
			_busRegra.Vincular(e, lista);
		}

		[AutoResult]
		public void VincularGrupoRegra(int idGrupo, IList<Regra> regras)
		{
			_busRegra.VincularGrupo(idGrupo, regras);
		}

		/// <summary>
		/// Lets callers list rules inline; calling with only idGrupo passes an empty array, not
		/// null.
		/// </summary>
		[AutoResult]
		public void VincularGrupoRegra(int idGrupo, params Regra[] filhos)
		{
			_busRegra.VincularGrupo(idGrupo, filhos);
		}

		[AutoResult]
		public IList<Regra> ListarRegra()
		{
			// Delegates to ListarPorSistema, so the result is whatever that business method scopes
			// the rules to, not necessarily every rule.
			return _busRegra.ListarPorSistema();
		}

		[AutoResult]
		public IObjectDataList ListarRegraPaginado(IObjectDataList obj)
		{
			return _busRegra.ListarPaginado(obj);
		}

		[AutoResult]
		public IList<Regra> ListarRegraPorUsuario(int idUsuario)
		{
			return _busRegra.ListarPorUsuario(idUsuario);
		}
		
		[AutoResult]
		public IList<Regra> ListarRegraPorGrupo(int idGrupo)
		{
			return _busRegra.ListarPorGrupo(idGrupo);
		}
		
		[AutoResult]
		public IList<Regra> ListarRegraRaizPorSistema()
		{
			return _busRegra.ListarRaizPorSistema();
		}
		
		[AutoResult]
		public IObjectDataList ListarRegraFilhosPaginado(IObjectDataList obj, int idPai, int idGrupo)
		{
			return _busRegra.ListarFilhosPaginado(obj, idPai, idGrupo);
		}

		[AutoResult]
		public IObjectDataList ListarRegraLegendaVinculada(IObjectDataList obj, int idGrupo)
		{
			return _busRegra.ListarLegendaVinculada(obj, idGrupo);
		}
		#endregion

	}
}
