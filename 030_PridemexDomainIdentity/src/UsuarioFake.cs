/*
 * Serializable IUsuarioCustom that carries only a Usuario.
 */
namespace Pridemex.Domain.Identity
{
    using System;

    using Pridemex.Domain.Entities;

    [Serializable]
    public class UsuarioFake : IUsuarioCustom
    {
        public Usuario Usuario { get; set; }
    }
}
