/*
 * Validates a list of PTArquivo items under the INSERIR rule set. Items whose Acao is not Excluido
 * must have a Nome, and those that are not IsDados must have a unique Nome/IdPai pair. No Excluido
 * item may have an IsDados child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Domain.Core;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Validation;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Core.Resource;
using Pridemex.PortalTransparencia.Entities;
using FluentValidation;

namespace Pridemex.PortalTransparencia.Core.Validator
{
    public class PTArquivoValidator : BaseValidator<IList<PTArquivo>>
    {
        public PTArquivoValidator()
        {
            RuleSet("INSERIR", ValidarInserir);
        }

        private void ValidarInserir()
        {
            // One active item with an empty Nome fails the whole list.
            RuleFor(x => x.Where(z => z.Acao.HasNotEnum(new Enum[] {EnumTipoAcao.Excluido}) && string.IsNullOrEmpty(z.Nome)).HasNotItems()).IsTrue().WithMessage(PortalTransparenciaMessages.RegistroInvalido);
            // Two active non-IsDados items both named A under IdPai 3 would count as a duplicate.
            RuleFor(x => x.Where(z => z.Acao.HasNotEnum(new Enum[] {EnumTipoAcao.Excluido}) && !z.IsDados).ToList()).Unique(x => new {Nome = x.Nome, idPai = x.IdPai}).WithMessage(DomainMessages.RegistroDuplicado);
            // Blocks deleting an item whose Filhos include any IsDados entry.
            RuleFor(x => x.Any(z => z.Acao.HasEnum(new Enum[] {EnumTipoAcao.Excluido}) && z.Filhos.Any(y => y.IsDados))).IsFalse().WithMessage(@"Não é possível excluir um item que possui arquivos anexados");
        }
    }
}
