/*
 * Subtype of Pessoa stored in the same CCPess table, which Pessoa.Tipo reports as 3.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Entities
{
    [Table("CCPess")]
    [Serializable]
    public class PessoaEspecial : Pessoa
    {
        public PessoaEspecial() {}
    }
}
