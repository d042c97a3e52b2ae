/*
 * Calls the HR site's libraries directly, without the running site. It covers the stored password
 * encoding, the provisional password, the error trap's handling of an untranslated exception and
 * the XML payslip reader's searches. Temporary files get unique names and are deleted in finally
 * blocks.
 */
using System;
using System.IO;
using classRHWEB.Funcoes;
using classRHWEB.XML.XMLRhWebHollerith;
using Xunit;

namespace Pridemex.Tests.HR
{
    public class HrRulesTests
    {
        [Fact]
        public void PasswordsAreStoredBySubstitutionAndTheProvisionalOneComesFromCodeCpfAndBirthDate()
        {
            Assert.Equal("!&<(:1*", Encrypt.EncryptSenhaDB("ADMINRH"));
            // Decrypting an encrypted value gives the original back, spaces included.
            Assert.Equal("Senha 123", Encrypt.DecryptSenhaBD(Encrypt.EncryptSenhaDB("Senha 123")));
            // For 9101 the CPF is 12345678901, so the pieces are 9101, 123, 03, 456 and 15. That
            // gives 91011230345615, and times 5 that is 455056151728075.
            Assert.Equal(HrSite.SenhaProvisoria(9101), Encrypt.EncryptSenhaProvisoria("9101", HrSite.Cpf(9101), new DateTime(1980, 3, 15)));
            Assert.True(Login.ValidaSenhaUsuarioProvisoria(HrSite.SenhaProvisoria(9101), "9101", HrSite.Cpf(9101), new DateTime(1980, 3, 15)));
            // Empty code, CPF and password are refused with false rather than an exception.
            Assert.False(Login.ValidaSenhaUsuarioProvisoria("", "", "", DateTime.Today));
        }

        [Fact]
        public void AnErrorWithoutATranslationKeepsItsMessageAndCause()
        {
            var log = Path.Combine(Path.GetTempPath(), "erro-" + Guid.NewGuid() + ".log");
            var erro = new InvalidOperationException("Arquivo não encontrado");
            try
            {
                var trap = new PRIDEMEX.General.Error.ErrorTrap(log).ErrTrap(erro, "HrRulesTests");
                Assert.Equal("Arquivo não encontrado", trap.Message);
                Assert.Same(erro, trap.InnerException);
            }
            finally
            {
                File.Delete(log);
            }
        }

        [Fact]
        public void ThePayslipReaderSelectsTheEmployeeByLoginAndByKey()
        {
            var arquivo = Path.Combine(Path.GetTempPath(), "HOLLERITH-rules-" + Guid.NewGuid() + ".xml");
            // A payslip file with two employees, so each search must single out one of them.
            File.WriteAllText(arquivo, HrSite.Holerite(new[] { 9101, 9102 }));
            try
            {
                var holerite = new XMLRhWebHollerith(arquivo);
                holerite.PesquisarPorClienteLogin("hr.teste9102");
                Assert.Equal("FUNCIONARIO 9102", Assert.Single(holerite.RecuperaHollerithPesquisa()).funcionario.nome);
                holerite.PesquisarPorCliente(9101);
                Assert.Equal(HrSite.Cpf(9101), Assert.Single(holerite.RecuperaHollerithPesquisa()).funcionario.cpf);
                // A login containing quote characters matches no employee, leaving the result
                // empty.
                holerite.PesquisarPorClienteLogin("x' or '1'='1");
                Assert.Equal(0, holerite.Count());
            }
            finally
            {
                File.Delete(arquivo);
            }
        }
    }
}
