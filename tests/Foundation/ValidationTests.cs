/*
 * Checks the validation layer built on FluentValidation. A BaseValidator subclass combines a CPF
 * rule, a named INSERIR rule set, collection count bounds and a custom rule, and the Unique
 * extension on item lists is tested as well. Valido returns a record that passes every default
 * rule, and each test changes one field of it.
 */
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Validation;
using Xunit;

namespace Pridemex.Tests.Foundation
{
    public class ValidationTests
    {
        public class Item : IEntity
        {
            public int Id { get; set; }
        }

        public class Cadastro
        {
            public string Cpf { get; set; }

            public string Nome { get; set; }

            public ICollection<Item> Itens { get; set; }
        }

        public class CadastroValidator : BaseValidator<Cadastro>
        {
            public CadastroValidator()
            {
                RuleFor(x => x.Cpf).CpfValid();
                // Rules inside RuleSet run only when INSERIR is named in Validate; the other rules
                // run on every call.
                RuleSet("INSERIR", () => RuleFor(x => x.Nome).NotEmpty().WithMessage("Nome obrigatório."));
                RuleFor(x => x.Itens).Max(2);
                RuleFor(x => x.Itens).Min(1);
                // A custom rule returns the failure to report, or null when the record passes.
                Custom(x => x.Nome == "bloqueado" ? new ValidatorFailure("Nome bloqueado.") : null);
            }
        }

        private static Cadastro Valido()
        {
            // A CPF with valid check digits, a non-empty name and one item, which is within both
            // count bounds.
            return new Cadastro { Cpf = "529.982.247-25", Nome = "Ana", Itens = new List<Item> { new Item() } };
        }

        [Fact]
        public void FailuresBecomeWarningsAndRuleSetsApplyOnlyWhenNamed()
        {
            var validator = new CadastroValidator();
            var cadastro = Valido();
            cadastro.Cpf = "111.111.111-12";
            cadastro.Nome = "";

            var result = validator.Validate(cadastro);
            // A failed rule yields a warning-type result rather than an error.
            Assert.Equal(EnumTipoResultado.Alerta, result.Tipo);
            Assert.Contains("'CPF' inválido.", result.GetMensagem());
            // Without the rule set named, the empty name goes unreported.
            Assert.DoesNotContain("Nome obrigatório.", result.GetMensagem());

            Assert.Contains("Nome obrigatório.", validator.Validate(cadastro, "INSERIR").GetMensagem());
            Assert.True(validator.Validate(Valido()).IsSucesso);
        }

        [Fact]
        public void CollectionCountMessagesSayWhichBoundFailed()
        {
            var validator = new CadastroValidator();
            var cheio = Valido();
            cheio.Itens = Enumerable.Range(1, 3).Select(x => new Item()).ToList();
            var vazio = Valido();
            vazio.Itens = new List<Item>();

            // Three items break Max(2) and none break Min(1); each message names the bound that
            // failed.
            Assert.Contains("no máximo '2'", validator.Validate(cheio).GetMensagem());
            Assert.Contains("no mínimo '1'", validator.Validate(vazio).GetMensagem());
        }

        [Fact]
        public void CustomRulesAndThrowingValidation()
        {
            var validator = new CadastroValidator();
            var bloqueado = Valido();
            bloqueado.Nome = "bloqueado";

            // This is the only failure, so the whole message equals the custom text.
            Assert.Equal("Nome bloqueado.", validator.Validate(bloqueado).GetMensagem());
            var erro = Assert.Throws<ValidatorException>(() => validator.ValidateThrow(bloqueado));
            Assert.Contains("Nome bloqueado.", erro.Message);
            // A valid record passes without an exception.
            validator.ValidateThrow(Valido());
        }

        [Fact]
        public void AKeyIsUniqueAgainstOtherItemsOnly()
        {
            var itens = new List<Item> { new Item { Id = 1 }, new Item { Id = 2 } };

            // Keys are Id % 2. The first item's key 1 is compared only with Id 2's key 0, so it is
            // unique. Id 3 also has key 1, which Id 1 holds, so it is not.
            Assert.True(itens.Unique(itens[0], x => x.Id % 2));
            Assert.False(itens.Unique(new Item { Id = 3 }, x => x.Id % 2));
        }
    }
}
