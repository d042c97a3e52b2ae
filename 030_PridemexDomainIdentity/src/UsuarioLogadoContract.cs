/*
 * Plain data shape for a logged-in user: identity fields, an admin flag, photo bytes, and lists of
 * screen and rule contracts. Nothing here fills it.
 */
namespace Pridemex.Domain.Identity
{
    using System.Collections.Generic;

    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core;


    public class UsuarioLogadoContract
    {
        public int Id { get; set; }
        public string Login { get; set; }
        public string Nome { get; set; }
        public string Sobrenome { get; set; }
        public bool IsAdmin { get; set; }

        public byte[] Foto { get; set; }

        public IList<TelaContract> Telas { get; set; }
        public IList<RegraContract> Regras { get; set; }
    }
}
