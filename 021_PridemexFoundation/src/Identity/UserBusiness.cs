/*
 * Combines user and rule operations behind one business class. It builds a UserManager and a
 * RuleManager over the given repositories, both sharing UserConfig.Instance, and forwards most
 * calls to them. Salvar is the only method with its own logic: it runs the validator, then chooses
 * between creating and updating the user.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;

namespace Pridemex.Foundation.Identity
{
    public class UserBusiness : BaseBusiness, IUserBusiness<User, Rule>
    {
        private readonly UserValidator _validator;

        private IUserManager<User> _manager;
        private IRuleManager<User, Rule> _managerRule;

        public UserBusiness(IUserRepository rep, IRuleRepository repRule)
        {
            // The plain IUserRepository is cast to IUserRepository<User>, so a repository that
            // does not implement the generic interface makes the constructor throw.
            _manager = new UserManager<User>((IUserRepository<User>)rep, UserConfig.Instance);
            _managerRule = new RuleManager<User, Rule>(repRule, UserConfig.Instance);
            _validator = new UserValidator(UserConfig.Instance);
        }

        public void Salvar(User e)
        {
            // esta fazendo validacao manual, pq tem regra de negocio onde uma interface nao permite a colocacao
            _validator.ValidateThrow(e, "INSERIR");

            // An Id of 0 marks a new user. Criar then checks login uniqueness, hashes the password
            // and answer, and stamps the creation date. Alterar rehashes only the values that
            // differ from the stored ones.
            if (e.Id == 0)
            {
                _manager.Criar(e);
            }
            else
            {
                _manager.Alterar(e);
            }
        }

        public void AlterarSenha(int id, string senha, string novaSenha)
        {
            _manager.AlterarSenha(id, senha, novaSenha);
        }

        public bool Autenticar(string login, string senha)
        {
            return _manager.Autenticar(login, senha);
        }

        public bool Autenticar(string login, string senha, out User usuario)
        {
            return _manager.Autenticar(login, senha, out usuario);
        }

        public bool IsMasterLogin(string login)
        {
            return _manager.IsMasterLogin(login);
        }

        public bool ValidarResposta(int id, string resposta)
        {
            return _manager.ValidarResposta(id, resposta);
        }

        public bool ValidarChaveRecuperacaoSenha(int id, string chave)
        {
            return _manager.ValidarChaveRecuperacaoSenha(id, chave);
        }

        public string GerarChaveRecuperacaoSenha(int id)
        {
            return _manager.GerarChaveRecuperacaoSenha(id);
        }

        public User Obter(string loginOuEmail)
        {
            return _manager.Obter(loginOuEmail);
        }

        public User Obter(int id)
        {
            return _manager.Obter(id);
        }

        public User ObterPorLogin(string login)
        {
            return _manager.ObterPorLogin(login);
        }

        public User ObterPorEmail(string email)
        {
            return _manager.ObterPorEmail(email);
        }

        public IList<User> Listar()
        {
            return _manager.Listar();
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _manager.ListarPaginado(obj);
        }


        /// <summary>
        /// Each rule is created on its own, with no lookup by name, so passing the same rules twice
        /// inserts them again unless the repository refuses.
        /// </summary>
        public void CriarRegras(IEnumerable<Rule> regras)
        {
            foreach (var regra in regras)
            {
                _managerRule.Criar(regra);
            }
        }

        public IList<Rule> ListarRegra()
        {
            return _managerRule.Listar();
        }

        public IObjectDataList ListarRegraPaginado(IObjectDataList obj)
        {
            return _managerRule.ListarPaginado(obj);
        }

        public IList<Rule> ListarRegraPorUsuario(int idUsuario)
        {
            return _managerRule.ListarPorUsuario(idUsuario);
        }

        /// <summary>
        /// Each rule goes through RuleManager.Vincular. Existing rules are reused by name, missing
        /// ones are created, and unnamed ones are skipped.
        /// </summary>
        public void VincularRegra(int idUsuario, IEnumerable<Rule> regras)
        {
            foreach (var regra in regras)
            {
                _managerRule.Vincular(idUsuario, regra);
            }
        }
    }
}
