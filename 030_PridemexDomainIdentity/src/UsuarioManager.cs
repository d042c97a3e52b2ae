/*
 * Extends the generic UserManager with system-access checks, password confirmation and an optional
 * password history. Authentication delegates to the base, then rejects users who lack access to
 * the current system unless they hold the master login. Creating a user, or changing a password
 * through the base, stores the resulting password in the history. DefinirSenha checks that history
 * first, so a recent password cannot be set again. All history behaviour depends on
 * IsHabilitaHistoricoSenha in the injected config.
 */
using System;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Core;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Identity;
using Pridemex.NewFramework;
using System.Linq;

namespace Pridemex.Domain.Identity
{
    public class UsuarioManager : UserManager<Usuario>, IUsuarioManager
    {
        //PROPRIEDADE
        protected readonly UsuarioValidator _validator;
        protected readonly IUsuarioConfig _config;

        private readonly IUsuarioRepository _rep;

        //CONSTRUTOR
        public UsuarioManager(IUsuarioRepository rep)
            : this(rep, UsuarioConfig.Instance, "PRIDEMEX")
        {
        }

        public UsuarioManager(IUsuarioRepository rep, IUsuarioConfig config, string masterLogin)
            : base(rep, config, masterLogin)
        {
            _rep = rep;

            _config = config;
            // The validator is built from the same config, so SalvarUsuario validates against the
            // policy this manager enforces.
            _validator = new UsuarioValidator(_config);
        }

        public override bool Autenticar(string loginOuEmail, string senha)
        {
            Usuario usuario;
            var valido = Autenticar(loginOuEmail, senha, out usuario);

            // The access check runs after the base result is known and can throw even when the
            // credentials were valid, before valido is returned.
            VerificaAcessoSistema(usuario);
            
            return valido;
        }

        private void VerificaAcessoSistema(Usuario usuario)
        {
            var tipoSistema = DomainHelper.Sistema.Tipo;
            var TemAcessoSistema = _rep.HasAcessoSistema(usuario, tipoSistema);
            var EhLoginMaster = IsMasterLogin(usuario.Login);
            // Both lookups run before the test, and the master login passes even without any
            // access record for this system.
            if (!EhLoginMaster && !TemAcessoSistema)
            {
                throw DomainError.SemAcessoSistema(DomainHelper.Sistema.Nome);
            }
        }

        public bool IsAdminLogin(string login)
        {
            return _rep.IsAdminLogin(login);
        }

        public override void Criar(Usuario usuario)
        {
            base.Criar(usuario);

            // History is saved only after the base has created the user, using the Senha and Id
            // the user then holds. SalvarHistoricoSenha skips the save if either value is empty.
            SalvarHistoricoSenha(usuario.Senha, usuario.Id);
        }

        protected override void AlterarSenha(Usuario usuario, string senha, bool isAlterarSenha)
        {
            base.AlterarSenha(usuario, senha, isAlterarSenha);

            // Runs after the base change, so the history gets the value the base left in
            // usuario.Senha.
            SalvarHistoricoSenha(usuario.Senha, usuario.Id);
        }

        public void AlterarSenha(int id, string senha, string novaSenha, string confirmaSenha)
        {
            // Confirmation is checked first, so a mismatch throws before the base touches the
            // stored password.
            VerificarSenha(novaSenha, confirmaSenha);

            base.AlterarSenha(id, senha, novaSenha);
        }

        public void AlterarSenhaResposta(int id, string resposta, string novaSenha, string confirmaSenha)
        {
            VerificarSenha(novaSenha, confirmaSenha);

            base.AlterarSenhaResposta(id, resposta, novaSenha);
        }

        public void AlterarSenhaToken(int id, string token, string novaSenha, string confirmaSenha)
        {
            VerificarSenha(novaSenha, confirmaSenha);

            base.AlterarSenhaToken(id, token, novaSenha);
        }

        public void EnviarEmailRecuperacaoSenha(int idUsuario)
        {
            var usuario = Obter(idUsuario);
            var chave = this.GerarChaveRecuperacaoSenha(idUsuario);
            
            // The user id and the token from GerarChaveRecuperacaoSenha go in the query string of
            // the recovery page under the application URL.
            var url = string.Format("{0}/Shared/Identity/wfRecoverPassword.aspx?uid={1}&token={2}"
                                                           , Configuration.Instance.UrlAplicacao
                                                           , idUsuario
                                                           , chave);

            // The body is HTML with the user's first name and surname and a link to the URL built
            // above.
            var conteudo = string.Format("Olá {0} {1}, para recuperar sua senha <a href='{2}'>clique aqui</a>.<br/>", usuario.Nome, usuario.Sobrenome, url);
            EmailHelper.Send(usuario.Email, "Recuperar Senha", conteudo);
        }

        public void SalvarUsuario(Usuario e)
        {
            // The INSERIR rule set is used for both new and existing users.
            _validator.ValidateThrow(e, "INSERIR");

            // An empty Senha skips the confirmation check, for example on an edit that keeps the
            // current password.
            if (e.Senha.IsNotEmpty())
            {
                VerificarSenha(e.Senha, e.ConfirmaSenha);
            }

            // Id 0 marks a user not yet stored, so it goes through Criar and its history save; any
            // other id is updated in place.
            if (e.Id == 0)
            {
                Criar(e);
            }
            else
            {
                Alterar(e);
            }
        }

        //MÉTODOS - PRIVADOS
        private void SalvarHistoricoSenha(string senha, int idUsuario)
        {
            // Nothing is stored when history is off, when the password is empty or when the id is
            // empty.
            if (_config.IsHabilitaHistoricoSenha && senha.IsNotEmpty() && idUsuario.IsNotEmpty())
            {
                var item = new UsuarioSenha();
                item.Senha = senha;
                item.IdUsuario = idUsuario;
                item.Data = this.UtcNow;

                _rep.SalvarSenha(item);
            }
        }

        private void VerificarSenha(string senha, string confirmaSenha)
        {
            // Uses a culture-sensitive comparison rather than an ordinal one.
            if (!senha.EquivalentTo(confirmaSenha, StringComparison.CurrentCulture))
            {
                throw IdentityError.PasswordMatchInvalid();
            }
        }

        protected override void DefinirSenha(Usuario usuario, string senha)
        {
            // History is checked before the base sets the password, so a repeated password throws
            // and nothing is changed.
            ValidarHistoricoSenha(usuario.Id, senha);

            base.DefinirSenha(usuario, senha);
        }

        private void ValidarHistoricoSenha(int idUsuario, string senha)
        {
            if (_config.IsHabilitaHistoricoSenha)
            {
                // Past entries are compared in stored form, so the candidate is passed through
                // Criptografar before the comparison.
                var lista = _rep.ListarHistoricoSenha(idUsuario, _config.QtdHistoricoSenha);
                var cSenha = Criptografar(senha);

                if (lista.Any(x => x.EquivalentTo(cSenha)))
                {
                    throw DomainError.SenhaRepetida(_config.QtdHistoricoSenha);
                }
            }
        }
    }
}
