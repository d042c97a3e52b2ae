/*
 * Exercises UserManager, the user and company validators, and User serialization. Users are kept
 * in a list-backed IUserRepository, so stored values such as the password can be read straight
 * from the rows. Each fact builds its own repository and manager, so no state is shared between
 * tests.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.Domain.Core;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Identity;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.Foundation.Identity;
using Xunit;

namespace Pridemex.Tests.Domain
{
    public class IdentityRulesTests
    {
        /// <summary>
        /// Rows holds the very User objects the manager passes in, so a change made to one of them
        /// is already in the list before Alterar or Salvar is called.
        /// </summary>
        private class MemoryUserRepository : IUserRepository<User>
        {
            public readonly List<User> Rows = new List<User>();

            /// <summary>
            /// An Id of 0 marks a new user, which gets Rows.Count + 1 and is appended, so the first
            /// user is 1. A user that already has an Id is not added again.
            /// </summary>
            public int Salvar(User e)
            {
                if (e.Id == 0)
                {
                    e.Id = Rows.Count + 1;
                    Rows.Add(e);
                }
                return e.Id;
            }

            public User Obter(int id) => Rows.FirstOrDefault(x => x.Id == id);
            public User ObterPorLogin(string login) => Rows.FirstOrDefault(x => x.Login == login);
            public User ObterPorEmail(string email) => Rows.FirstOrDefault(x => x.Email == email);
            public IList<User> Listar() => Rows;
            public User Inserir(User e) { Salvar(e); return e; }
            public User Alterar(User e) => e;
            public void Excluir(int id) => Rows.RemoveAll(x => x.Id == id);
            public void InserirColecao(IList<User> e) => Rows.AddRange(e);
            public IObjectDataList<User> ListarPaginado(IObjectDataList obj) => null;
            public IObjectDataList ListarPaginadoContract(IObjectDataList obj) => null;
            public void Restaurar(User e) { }
        }

        private static UserManager<User> NewManager(MemoryUserRepository rep)
        {
            // Passwords need at least 6 characters and must match the pattern \d, that is, contain
            // a digit.
            return new UserManager<User>(rep, new UserConfig { TamanhoSenha = 6, FormatoSenha = @"\d" });
        }

        [Fact]
        public void PasswordsFollowTheConfiguredRulesAndAreStoredHashed()
        {
            var rep = new MemoryUserRepository();
            var manager = NewManager(rep);

            // 'abcdefg' has seven characters but no digit, so only the format rule can fail.
            // 'abc1' has a digit but only four characters, so the length rule fails.
            var semNumero = Assert.Throws<BusinessException>(() => manager.Criar(new User { Login = "ana", Senha = "abcdefg" }));
            Assert.Equal("A senha não está no formato exigido.", semNumero.Message);
            var curta = Assert.Throws<BusinessException>(() => manager.Criar(new User { Login = "ana", Senha = "abc1" }));
            Assert.Equal("A senha deve possuir no mínimo 6 caracteres.", curta.Message);
            // The login admin is refused even though its password meets both rules.
            Assert.Throws<BusinessException>(() => manager.Criar(new User { Login = "admin", Senha = "segredo1" }));

            manager.Criar(new User { Login = "ana", Senha = "segredo1" });

            // The stored password differs from the one given, yet Autenticar accepts the plain
            // text.
            Assert.NotEqual("segredo1", rep.Rows.Single().Senha);
            Assert.True(manager.Autenticar("ana", "segredo1"));
            // A wrong password and an unknown login both throw rather than return false.
            Assert.Throws<BusinessException>(() => manager.Autenticar("ana", "segredo2"));
            Assert.Throws<BusinessException>(() => manager.Autenticar("bia", "segredo1"));
        }

        [Fact]
        public void RecoveryAnswerSurvivesAnEditAndARecoveryKeyServesOnce()
        {
            var rep = new MemoryUserRepository();
            var manager = NewManager(rep);
            manager.Criar(new User { Login = "ana", Senha = "segredo1", Resposta = "azul" });
            var ana = rep.Rows.Single();

            // Saving the stored user back must leave the answer usable: ValidarResposta still
            // accepts the plain answer afterwards.
            manager.Alterar(ana);
            Assert.True(manager.ValidarResposta(ana.Id, "azul"));

            var chave = manager.GerarChaveRecuperacaoSenha(ana.Id);
            manager.AlterarSenhaToken(ana.Id, chave, "segredo2");
            Assert.True(manager.Autenticar("ana", "segredo2"));
            // The key is spent by its first use, and an empty key is refused as well.
            Assert.Throws<BusinessException>(() => manager.AlterarSenhaToken(ana.Id, chave, "segredo3"));
            Assert.Throws<BusinessException>(() => manager.AlterarSenhaToken(ana.Id, "", "segredo3"));
        }

        [Fact]
        public void NewUsersNeedNameSurnameAndTheConfiguredEmail()
        {
            var validator = new UsuarioValidator(new UsuarioConfig { IsRequerEmail = true });
            var usuario = new Usuario { Login = "ana", Nome = "Ana" };

            var falhas = validator.Validate(usuario, "INSERIR").GetMensagens();
            // Two failures for a user with only login and name; they go away once the surname and
            // email set below are added.
            Assert.Equal(2, falhas.Count);

            usuario.Sobrenome = "Souza";
            usuario.Email = "ana@prefeitura.gov.br";
            Assert.True(validator.Validate(usuario, "INSERIR").IsSucesso);
            usuario.Email = "ana";
            // A value without the address form fails even though an email is present.
            Assert.False(validator.Validate(usuario, "INSERIR").IsSucesso);
        }

        [Fact]
        public void CompanyValidatorChecksAGivenCnpjOnInsert()
        {
            var juridica = new PessoaJuridicaValidator();

            // Without a CNPJ the record passes, so only a given CNPJ is checked.
            Assert.True(juridica.Validate(new PessoaJuridica(), "INSERIR").IsSucesso);
            Assert.False(juridica.Validate(new PessoaJuridica { Cnpj = "11.222.333/0001-80" }, "INSERIR").IsSucesso);
            // Under the standard CNPJ check, the twelve base digits weighted
            // 5,4,3,2,9,8,7,6,5,4,3,2 sum to 102, and 102 mod 11 = 3, so the first check digit is
            // 11 − 3 = 8. With 8 appended and weights 6,5,4,3,2,9,…,2 the sum is 120, remainder
            // 10, so the second digit is 1. Hence 81 passes and 80 fails.
            Assert.True(juridica.Validate(new PessoaJuridica { Cnpj = "11.222.333/0001-81" }, "INSERIR").IsSucesso);
        }

        [Fact]
        public void AUserSerializesWithItsRoles()
        {
            var usuario = new User { Login = "admin", Regras = new List<Rule> { new Rule { Nome = "Admin" } } };
            var stream = new System.IO.MemoryStream();
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            // BinaryFormatter requires User and Rule to be serializable; the round trip keeps the
            // Regras list.
            formatter.Serialize(stream, usuario);
            stream.Position = 0;

            Assert.Equal("Admin", ((User)formatter.Deserialize(stream)).Regras.Single().Nome);
        }
    }
}
