/*
 * Login control contract: cancel, or check login and senha, returning Boolean.
 */
using System;
using Pridemex.Domain.Entities;

namespace Pridemex.Domain.Web {
    public interface ICustomLoginControl {
        void Cancelar();
        Boolean Autenticar(String login, String senha);
    }
}
