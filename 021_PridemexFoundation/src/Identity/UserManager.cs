/*
 * Handles user accounts: creating and updating users with hashed passwords and answers,
 * authenticating by login or email, locking accounts after repeated failures, and changing or
 * recovering passwords. Almost every write ends in Salvar. Salvar clears stale lock data and
 * refills a blank password or answer from the stored record, so callers may leave those fields
 * empty to keep them. Authentication first tries the master login, then loads the user. It checks
 * the lock, verification, active and blocked states, then compares hashes. Success is recorded in
 * the inherited Global bag, or by creating an auth token when dontUseSession is true.
 */
using System;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using System.Configuration;
using System.Collections.Generic;

namespace Pridemex.Foundation.Identity
{
    public class UserManager<TUser> : GlobalBag, IUserManager<TUser>
        where TUser : IUser
    {
        private readonly IUserConfig _config;
        private readonly IUserRepository<TUser> _rep;

        /// <summary>
        /// _masterLogin is the only login IsMasterLogin accepts and the name given to the synthetic
        /// master user. _masterLogins is the reserved list that ValidarLogin forbids for new
        /// accounts.
        /// </summary>
        private string _masterLogin;
        private List<string> _masterLogins;

        public UserManager(IUserRepository<TUser> rep, IUserConfig config)
        {
            _rep = rep;
            _config = config;
            _masterLogin = "admin";

            _masterLogins = new List<string>();
            _masterLogins.Add(_masterLogin);
        }
        
        public UserManager(IUserRepository<TUser> rep, IUserConfig config, string masterLogin)
        {
            _rep = rep;
            _config = config;
            _masterLogin = masterLogin;

            _masterLogins = new List<string>();
            // "admin" stays reserved even when another master login is given, so the list then
            // holds both names.
            _masterLogins.Add("admin");
            _masterLogins.Add(masterLogin);
        }

        protected IUserConfig Config
        {
            get { return _config; }
        }

        protected string[] MasterLogins
        {
            get { return _masterLogins.ToArray(); }
        }
        
        protected DateTime UtcNow
        {
            // Every timestamp this class stores or compares is UTC derived from DateHelper.Now.
            get { return DateHelper.Now.ToUniversalTime(); }
        }

        protected string MasterLogin
        {
            get { return _masterLogin; }
        }

        public virtual void Criar(TUser usuario)
        {
            ValidarLogin(usuario);
            ValidarEmail(usuario);

            DefinirSenha(usuario, usuario.Senha);

            DefinirResposta(usuario, usuario.Resposta);

            usuario.DataCriacao = UtcNow;
            usuario.IsAtivo = true;

            Salvar(usuario);
        }

        public virtual void Alterar(TUser usuario)
        {
            ValidarEmail(usuario);

            // The stored password is a hash. A caller that sends back that same hash leaves it
            // untouched, while any other non-empty value is treated as a new plain password and
            // hashed through AlterarSenha with the caller's IsAlteraSenha flag.
            var senhaAntiga = Obter(usuario.Id).Senha;
            if (usuario.Senha.IsNotEmpty() &&
                (senhaAntiga.IsEmpty() || !usuario.Senha.EquivalentTo(senhaAntiga, StringComparison.InvariantCulture)))
            {
                AlterarSenha(usuario, usuario.Senha, usuario.IsAlteraSenha);
            }

            var respostaAntiga = Obter(usuario.Id).Resposta;
            // Same rule as for the password: an answer equal to the stored hash is kept, and
            // anything else is hashed.
            if (!usuario.Resposta.IsEmpty() &&
                (respostaAntiga.IsEmpty() || !usuario.Resposta.EquivalentTo(respostaAntiga, StringComparison.InvariantCulture)))
            {
                DefinirResposta(usuario, usuario.Resposta);
            }

            // When the password changed, the user is saved twice: inside AlterarSenha and again
            // here.
            Salvar(usuario);
        }

        /// <summary>
        /// Every user write in this class except GerarChaveRecuperacaoSenha passes through here.
        /// For an existing Id, an empty Senha or Resposta is refilled from the stored record, so a
        /// blank field means keep the current value.
        /// </summary>
        protected virtual void Salvar(TUser usuario)
        {
            // nao pode mexer aqui, ou data do bloqueio e quantidades de falhas, ou vai quebrar configuracao de bloqueio na manager
            DesbloquearUsuario(usuario);

            if (usuario.Id != 0)
            {
                var usuarioOld = Obter(usuario.Id);

                if (usuario.Senha.IsEmpty())
                {
                    usuario.Senha = usuarioOld.Senha;
                }

                if (usuario.Resposta.IsEmpty())
                {
                    usuario.Resposta = usuarioOld.Resposta;
                }
            }

            // The repository returns the id, and it is written back so a newly created user
            // carries its generated id.
            var id = _rep.Salvar(usuario);
            usuario.Id = id;
        }

        public virtual bool Autenticar(string loginOuEmail, string senha)
        {
            TUser usuario;

            return Autenticar(loginOuEmail, senha, out usuario);
        }

        public virtual bool Autenticar(string loginOuEmail, string senha, out TUser usuario)
        {
            bool autenticou = false;
            usuario = default(TUser);

            // The master login is tried first, so a matching login never reaches the repository
            // lookup.
            autenticou = AutenticarMasterLogin(loginOuEmail, senha, out usuario);

            if (!autenticou)
            {
                if (_config.IsLoginPorEmail)
                {
                    autenticou = AutenticarPorEmail(loginOuEmail, senha, out usuario);
                }
                else
                {
                    autenticou = AutenticarPorLogin(loginOuEmail, senha, out usuario);
                }
            }

            if (autenticou)
            {
                // Unless the dontUseSession setting reads as true, the user, id and login name are
                // kept in the Global bag. Otherwise only an auth token for the typed login or
                // email is created.
                if(ConfigurationManager.AppSettings["dontUseSession"].AsBoolean() == false)
                {
                    Global["User"] = usuario;
                    Global["UserId"] = usuario.IsNotNull() ? usuario.Id : 0;
                    Global["UserName"] = usuario.IsNotNull() ? usuario.Login : loginOuEmail;
                } 
                else
                {
                    AuthenticationHelper.CreateAuthToken(loginOuEmail);
                }
                
            }
            else
            {
                // This method never returns false: a failed check either throws here or throws
                // earlier in AutenticarUsuario.
                throw IdentityError.LoginOrPasswordInvalid();
            }

            return autenticou;
        }

        protected virtual bool AutenticarPorLogin(string login, string senha)
        {
            TUser usuario;

            return AutenticarPorLogin(login, senha, out usuario);
        }

        protected virtual bool AutenticarPorLogin(string login, string senha, out TUser usuario)
        {
            usuario = default(TUser);

            // An empty login or an unknown user returns false, which Autenticar turns into
            // LoginOrPasswordInvalid.
            if (login.IsEmpty()) { return false; }

            usuario = ObterPorLogin(login);

            if (usuario.IsNull()) { return false; }

            return AutenticarUsuario(usuario, senha);
        }

        protected virtual bool AutenticarPorEmail(string email, string senha)
        {
            TUser usuario;

            return AutenticarPorEmail(email, senha, out usuario);
        }

        protected virtual bool AutenticarPorEmail(string email, string senha, out TUser usuario)
        {
            usuario = default(TUser);

            if (email.IsEmpty()) { return false; }

            usuario = ObterPorEmail(email);

            if (usuario.IsNull()) { return false; }

            return AutenticarUsuario(usuario, senha);
        }

        /// <summary>
        /// Order matters. VerificarBloqueio runs first and may set or lift the block from the
        /// failure count and lock time. The verification, active and blocked checks then throw
        /// their own errors, and only then is the password compared.
        /// </summary>
        protected virtual bool AutenticarUsuario(TUser usuario, string senha)
        {
            bool autenticou = false;
            VerificarBloqueio(usuario);

            if (_config.IsRequerVerificacaoSenha && !usuario.IsVerificado)
            {
                throw IdentityError.RequiredEmailVerification();
            }

            if (!usuario.IsAtivo)
            {
                throw IdentityError.UserDisabled();
            }

            if (usuario.IsBloqueado)
            {
                throw IdentityError.UserBlocked();
            }

            autenticou = VerificarSenha(usuario, senha);
            if (autenticou)
            {
                // VerificarSenha has already saved the user, so a correct password writes the user
                // twice.
                usuario.DataUltimoLogin = UtcNow;
                Salvar(usuario);
            }

            return autenticou;
        }

        protected virtual bool VerificarSenha(TUser usuario, string senha)
        {
            // An empty supplied or stored password returns false before the counters change or
            // anything is saved, so it does not count as a failed attempt.
            if (senha.IsEmpty())
            {
                return false;
            }

            if (usuario.Senha.IsEmpty())
            {
                return false;
            }

            var senhaCriptografada = Criptografar(senha);

            // The stored hash is compared with the hash of the supplied password, so logins depend
            // on Criptografar giving the same output for the same input.
            var isMatch = usuario.Senha.EquivalentTo(senhaCriptografada);
            if (isMatch)
            {
                VerificaAlterarSenha(usuario);

                // A correct password resets the failure counter. A wrong one raises it and stamps
                // DataFalhaLogin, and VerificarBloqueio reads that count on the next attempt.
                usuario.QtdFalhaLogin = 0;
            }
            else
            {
                VerificarFalhaLogin(usuario);
            }
            Salvar(usuario);
            
            // The expiry error is thrown only after the successful match has been saved, and only
            // when resetting is not allowed. Otherwise login succeeds with IsAlteraSenha left set.
            if (isMatch && !_config.IsPermiteResetarSenha && usuario.IsAlteraSenha)
            {
                throw IdentityError.PasswordExpired();
            }
            
            return isMatch;
        }

        private void VerificaAlterarSenha(TUser usuario)
        {
            // Runs only when FrequenciaResetarSenha is positive. Example: with 90 and a password
            // changed on day 0, the flag turns on once day 90 has passed. A user with no
            // DataSenhaAlterada gets the flag cleared, not set.
            if (_config.FrequenciaResetarSenha > 0)
            {
                bool isAlterarSenha = false;

                if (usuario.DataSenhaAlterada.IsNotNull())
                {
                    var diasParaExpirar = usuario.DataSenhaAlterada.Value.AddDays(_config.FrequenciaResetarSenha);
                    isAlterarSenha = diasParaExpirar < UtcNow;
                }

                usuario.IsAlteraSenha = isAlterarSenha;
            }
        }

        private bool AutenticarMasterLogin(string login, string senha, out TUser usuario)
        {
            usuario = default(TUser);
            
            var autenticou = AutenticarMasterLogin(login, senha);
            if (autenticou)
            {
                // The master user is an empty user carrying only the master login name; it is
                // never loaded or saved.
                usuario = UserHelper.Empty<TUser>();
                usuario.Login = MasterLogin;
            }

            return autenticou;
        }

        protected virtual bool AutenticarMasterLogin(string login, string senha)
        {
            // No master password is stored: the supplied password must equal a token that
            // TokenHelper builds from EnumTokenType.RawDate at the time of the call.
            var token = TokenHelper.Create(EnumTokenType.RawDate);
            return IsMasterLogin(login) && token.EquivalentTo(senha);
        }

        private void VerificarFalhaLogin(TUser usuario)
        {
            usuario.DataFalhaLogin = UtcNow;
            // Zero or a negative count restarts at 1; otherwise it is incremented, so 2 becomes 3.
            if (usuario.QtdFalhaLogin <= 0)
            {
                usuario.QtdFalhaLogin = 1;
            }
            else
            {
                usuario.QtdFalhaLogin++;
            }
        }

        private void DesbloquearUsuario(TUser usuario)
        {
            // Runs on every save. A user no longer flagged blocked but still holding a
            // DataBloqueio loses that date, and the failure count returns to 0.
            if (!usuario.IsBloqueado && usuario.DataBloqueio.IsNotNull())
            {
                usuario.DataBloqueio = null;
                usuario.QtdFalhaLogin = 0;
            }
        }

        private void VerificarBloqueio(TUser usuario)
        {
            if (_config.IsBloqueiaUsuario)
            {
                // Example with 3 attempts and 15 minutes: after three wrong passwords the count is
                // 3, so the next attempt blocks the user and stamps DataBloqueio. Later attempts
                // take the else branch, which keeps IsBloqueado true until 15 minutes after
                // DataBloqueio, then clears it so the following Salvar resets the lock data. With
                // TempoBloqueio 0, this method never lifts a block.
                if (!usuario.IsBloqueado && usuario.QtdFalhaLogin >= _config.QtdTentativaFalhaSenha)
                {
                    usuario.IsBloqueado = true;
                    usuario.DataBloqueio = UtcNow;
                }
                else if (_config.TempoBloqueio > 0)
                {
                    var tempoBloqueio = TimeSpan.FromMinutes(_config.TempoBloqueio);
                    usuario.IsBloqueado = usuario.DataBloqueio.IsNotEmpty() && 
                                          usuario.DataBloqueio.Value.Add(tempoBloqueio) > UtcNow;
                }
                // The user is saved whenever blocking is enabled, even if nothing changed, so
                // Salvar's lock cleanup takes effect before the checks that follow.
                Salvar(usuario);
            }
        }

        public virtual void AlterarSenha(int id, string senha, string novaSenha)
        {
            AlterarSenha(id, senha, novaSenha, EnumRecoverPassaword.Password);
        }

        public virtual void AlterarSenhaResposta(int id, string resposta, string novaSenha)
        {
            AlterarSenha(id, resposta, novaSenha, EnumRecoverPassaword.Answer);
        }

        public virtual void AlterarSenhaToken(int id, string token, string novaSenha)
        {
            AlterarSenha(id, token, novaSenha, EnumRecoverPassaword.Token);
        }

        private void AlterarSenha(int id, string validator, string novaSenha, EnumRecoverPassaword tipo)
        {
            var usuario = Obter(id);
            AlterarSenha(usuario, validator, novaSenha, tipo);
        }

        protected virtual void AlterarSenha(TUser usuario, string validator, string novaSenha, EnumRecoverPassaword tipo)
        {
            // The answer and token checks throw their own errors on mismatch, so PasswordInvalid
            // is reached for a wrong current password or a user not found by those checks.
            var validado = ValidarAlteracao(usuario, validator, tipo);
            if (validado)
            {
                if (tipo == EnumRecoverPassaword.Token)
                {
                    // A used recovery key is cleared so it cannot validate a second change.
                    usuario.ChaveRecuperacao = null;
                }
                // Passing false clears any pending forced password change.
                AlterarSenha(usuario, novaSenha, false);
            }
            else
            {
                throw IdentityError.PasswordInvalid();
            }
        }

        protected virtual void AlterarSenha(TUser usuario, string senha, bool isAlterarSenha)
        {
            DefinirSenha(usuario, senha);

            usuario.IsAlteraSenha = isAlterarSenha;

            Salvar(usuario);
        }

        private bool ValidarAlteracao(TUser usuario, string validator, EnumRecoverPassaword tipo)
        {
            bool validado = false;

            switch (tipo)
            {
                case EnumRecoverPassaword.Password:
                    // This path goes through VerificarSenha, so a wrong current password also
                    // raises the failure counter, and an expired password may throw
                    // PasswordExpired.
                    validado = VerificarSenha(usuario, validator);
                    break;
                case EnumRecoverPassaword.Answer:
                    validado = ValidarResposta(usuario.Id, validator);
                    break;
                case EnumRecoverPassaword.Token:
                    validado = ValidarChaveRecuperacaoSenha(usuario.Id, validator);
                    break;
                default:
                    break;
            }

            return validado;
        }

        protected virtual void DefinirSenha(TUser usuario, string senha)
        {
            // Format and length rules apply to the plain text before hashing. DataSenhaAlterada is
            // what VerificaAlterarSenha measures expiry from.
            ValidarSenha(senha);
            usuario.Senha = Criptografar(senha);
            usuario.DataSenhaAlterada = UtcNow;
        }

        private void DefinirResposta(TUser usuario, string resposta)
        {
            usuario.Resposta = Criptografar(resposta);
        }

        public bool ValidarResposta(int id, string resposta)
        {
            var usuario = Obter(id);
            if (usuario.IsNull()) { return false; }

            var respostaCript = Criptografar(resposta);
            // The supplied answer is hashed and compared with the stored hash; a mismatch throws
            // instead of returning false.
            if(!usuario.Resposta.EquivalentTo(respostaCript))
            {
                throw IdentityError.AnswerInvalid();
            }

            return true;
        }

        public bool ValidarChaveRecuperacaoSenha(int id, string chave)
        {
            var usuario = Obter(id);
            if (usuario.IsNull()) { return false; }

            // The key is compared as stored, without hashing, and an empty stored key always
            // fails.
            if (usuario.ChaveRecuperacao.IsEmpty() || !usuario.ChaveRecuperacao.EquivalentTo(chave))
            {
                throw IdentityError.KeyInvalid();
            }

            return true;
        }

        public string GerarChaveRecuperacaoSenha(int id)
        {
            var usuario = Obter(id);
            if (usuario.IsNull()) { return string.Empty; }

            // The new key overwrites the previous one, so only the latest key validates. It is
            // written through the repository directly, skipping Salvar's lock cleanup and field
            // refill.
            usuario.ChaveRecuperacao = TokenHelper.Create(EnumTokenType.Guid, usuario.Login);
            _rep.Salvar(usuario);
            
            return usuario.ChaveRecuperacao;
        }

        public virtual TUser Obter(int id)
        {
            return _rep.Obter(id);
        }

        public virtual TUser Obter(string loginOuEmail)
        {
            TUser usuario;
            
            // The master login yields a synthetic user with no lookup; otherwise the configuration
            // decides whether the text is an email or a login. Unlike ObterPorLogin and
            // ObterPorEmail, this overload throws LoginInvalid instead of returning null.
            if (IsMasterLogin(loginOuEmail))
            {
                usuario = UserHelper.Empty<TUser>();
                usuario.Login = MasterLogin;
            }
            else if(_config.IsLoginPorEmail)
            {
                usuario = _rep.ObterPorEmail(loginOuEmail);
            }
            else
            {
                usuario = _rep.ObterPorLogin(loginOuEmail);
            }

            if (usuario.IsNull())
            {
                throw IdentityError.LoginInvalid();
            }

            return usuario;
        }

        public virtual TUser ObterPorLogin(string login)
        {
            return _rep.ObterPorLogin(login);
        }

        public virtual TUser ObterPorEmail(string email)
        {
            return _rep.ObterPorEmail(email);
        }

        public virtual IList<TUser> Listar()
        {
            // Cast to IRepository<TUser>: a repository that does not implement it makes this throw
            // InvalidCastException.
            return ((IRepository<TUser>)_rep).Listar();
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginadoContract(obj);
        }

        public enum EnumRecoverPassaword
        {
            Password,
            Answer,
            Token
        }

        public virtual bool IsMasterLogin(string login)
        {
            // Only _masterLogin counts here. The extra "admin" added by the three-argument
            // constructor is reserved at creation but does not authenticate as master.
            return login.EquivalentTo(_masterLogin);
        }

        #region validation

        private void ValidarSenha(string senha)
        {
            // Checks run in order (empty, format, length), so a password breaking several rules
            // reports the first. Example: with TamanhoSenha 8 and no format, "abc123" fails on
            // length.
            if (senha.IsEmpty())
            {
                throw IdentityError.PasswordInvalid();
            }

            if (_config.FormatoSenha.IsNotEmpty() && !senha.IsMatch(_config.FormatoSenha))
            {
                throw IdentityError.RequiredPasswordFormat();
            }

            if (senha.Length < _config.TamanhoSenha)
            {
                throw IdentityError.RequiredPasswordMinLength(_config.TamanhoSenha);
            }
        }
        
        protected virtual void ValidarLogin(TUser usuario)
        {
            // Reserved logins can never be taken by a regular account. A login held by a different
            // Id is rejected, while a user matching its own Id passes.
            if (usuario.Login.EquivalentAny(MasterLogins))
            {
                throw IdentityError.LoginInvalid();
            }

            var usuario2 = _rep.ObterPorLogin(usuario.Login);
            if (usuario2.IsNotNull() && usuario2.Id != usuario.Id)
            {
                throw IdentityError.LoginAlreadyRegistered();
            }
        }

        protected virtual void ValidarEmail(TUser usuario)
        {
            // Email uniqueness is enforced only when login is by email; another user with the same
            // email makes this throw.
            if (_config.IsLoginPorEmail)
            {
                var usuario2 = _rep.ObterPorEmail(usuario.Email);
                if (usuario2.IsNotNull() && usuario2.Id != usuario.Id)
                {
                    throw IdentityError.RequiredEmailVerification();
                }
            }
        }
        #endregion

        protected string Criptografar(string value)
        {
            // Passwords, answers and the hashes they are compared against all go through this one
            // helper, so changing it would stop every stored password and answer from matching.
            return HashCrypto.EncryptTo(value);
        }
    }
}
