/*
 * Acts as the user business layer by forwarding every call, from saving and authentication to
 * password changes, recovery keys and lookups, to the injected user manager, with no logic of its
 * own. Salvar and Autenticar are virtual, so a subclass can change them, and the manager field is
 * protected so that such a subclass can reach it.
 */
using System.Collections.Generic;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.Foundation.Identity;

namespace Pridemex.Domain.Identity
{
    public class UsuarioBusiness : BaseBusiness, IUsuarioBusiness
    {
        protected readonly IUsuarioManager _manager;

        public UsuarioBusiness(IUsuarioManager manager)
        {
            _manager = manager;
        }

        public virtual void Salvar(Usuario e)
        {
            _manager.SalvarUsuario(e);
        }

        public virtual bool Autenticar(string login, string senha)
        {
            return _manager.Autenticar(login, senha);
        }

        public bool IsMasterLogin(string login)
        {
            return _manager.IsMasterLogin(login);
        }

        public bool IsAdminLogin(string login)
        {
            return _manager.IsAdminLogin(login);
        }

        /// <summary>
        /// The three password change methods differ only in what proves the request: the current
        /// password, an answer, or a token. Each passes the new password and its confirmation on to
        /// the manager.
        /// </summary>
        public void AlterarSenha(int id, string senha, string novaSenha, string confirmaSenha)
        {
            _manager.AlterarSenha(id, senha, novaSenha, confirmaSenha);
        }

        public void AlterarSenhaResposta(int id, string resposta, string novaSenha, string confirmaSenha)
        {
            _manager.AlterarSenhaResposta(id, resposta, novaSenha, confirmaSenha);
        }

        public void AlterarSenhaToken(int id, string token, string novaSenha, string confirmaSenha)
        {
            _manager.AlterarSenhaToken(id, token, novaSenha, confirmaSenha);
        }

        public bool ValidarChaveRecuperacaoSenha(int id, string chave)
        {
            return _manager.ValidarChaveRecuperacaoSenha(id, chave);
        }

        public bool ValidarResposta(int id, string resposta)
        {
            return _manager.ValidarResposta(id, resposta);
        }

        /// <summary>
        /// Recovery keys are made and checked by the manager; this class keeps none between calls.
        /// </summary>
        public string GerarChaveRecuperacaoSenha(int id)
        {
            return _manager.GerarChaveRecuperacaoSenha(id);
        }

        public void EnviarEmailRecuperacaoSenha(int idUsuario)
        {
            _manager.EnviarEmailRecuperacaoSenha(idUsuario);
        }

        public Usuario Obter(int id)
        {
            return _manager.Obter(id);
        }

        /// <summary>
        /// The single string may be a login or an email, and the manager decides which.
        /// ObterPorLogin and ObterPorEmail below fix the kind.
        /// </summary>
        public Usuario Obter(string loginOuEmail)
        {
            return _manager.Obter(loginOuEmail);
        }

        public Usuario ObterPorLogin(string login)
        {
            return _manager.ObterPorLogin(login);
        }

        public Usuario ObterPorEmail(string email)
        {
            return _manager.ObterPorEmail(email);
        }

        public IList<Usuario> Listar()
        {
            return _manager.Listar();
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _manager.ListarPaginado(obj);
        }
    }
}
