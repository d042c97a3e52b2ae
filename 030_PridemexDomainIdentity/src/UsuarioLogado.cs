/*
 * Holds the current user's state: a type level, the Usuario, an optional extended user, and
 * screens, menus and rules loaded lazily through repositories resolved from IoC. The constructors
 * fix the type once through SetTipoUsuario. The collections load on first access and try again
 * while they are still empty. Access checks chain: HasAcessoTela by path finds the screen in
 * Telas, then the private overload weighs the type and, for screens tied to a rule, asks
 * HasAcesso, which searches Regras. Menus filters the system's screens through IsExibe.
 */
namespace Pridemex.Domain.Identity
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Core;
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core;
    using Pridemex.NewFramework;


    /// <summary>
    /// Dados do usuário logado no sistema
    /// </summary>
    public class UsuarioLogado
    {
        private EnumUserType _tipo;
        private IList<Tela> _telas;
        private IList<Tela> _menus;
        private IList<Regra> _regras;
        
        private IUsuarioCustom _usuarioExtendido;        
        private Usuario _usuario;

        /// <summary>
        /// .ctor
        /// </summary>
        public UsuarioLogado()
        {
            // A user with no identity stays Anonymous, with an empty login and a display name
            // taken from that value's description.
            this._tipo = EnumUserType.Anonymous;
            this._usuario = new Usuario
            {
                Login = "",
                Nome = this._tipo.GetDescription()
            };
        }

        /// <summary>
        /// .ctor
        /// </summary>
        public UsuarioLogado(IUsuarioCustom uExtendido)
        {
            // The Usuario comes from the extended user, so Usuario and GetUsuario<T> describe the
            // same person.
            this._usuarioExtendido = uExtendido;
            this._usuario = uExtendido.Usuario;
            this.SetTipoUsuario();
        }

        /// <summary>
        /// .ctor
        /// </summary>
        public UsuarioLogado(Usuario usuario)
        {
            this._usuario = usuario;
            // Must follow the assignment above, because SetTipoUsuario reads Usuario and runs its
            // admin and master checks.
            this.SetTipoUsuario();
        }

        /// <summary>
        /// Empty
        /// </summary>
        public static UsuarioLogado Empty
        {
            get
            {
                // A new instance on each access, so changes made to one Empty result never reach
                // another.
                return new UsuarioLogado();
            }
        }

        /// <summary>
        /// Tipo de usuário
        /// </summary>
        public EnumUserType Tipo
        {
            get
            {
                return this._tipo;
            }
        }

        /// <summary>
        /// Telas do sistema
        /// </summary>
        internal IList<Tela> Telas
        {
            get
            {
                // Loads only while the list has no items; if the repository can't be resolved, the
                // field keeps its previous value and the next access tries again.
                if (this._telas.HasNotItems())
                {
                    var repTela = IoC.TryResolve<ITelaRepository>();
                    if (repTela.IsNotNull())
                    {
                        this._telas = repTela.ListarPorSistema();
                    }
                }
                return this._telas;
            }
        }

        public Usuario Usuario
        {
            get { return this._usuario; }
        }

        /// <summary>
        /// Menus permitidos do usuário
        /// </summary>
        public IList<Tela> Menus
        {
            get
            {
                if (this._menus.HasNotItems())
                {
                    var rep = IoC.TryResolve<ITelaRepository>();
                    if (rep.IsNotNull())
                    {
                        // Keeps only the system's screens that IsExibe allows for this user's
                        // type.
                        this._menus = rep.ListarPorSistema().Where(x => this.IsExibe(x)).ToList();
                    }
                }

                return this._menus;
            }
        }

        /// <summary>
        /// Regras dos usuários
        /// </summary>
        internal IList<Regra> Regras
        {
            get
            {
                if (this._regras.IsEmpty())
                {
                    var rep = IoC.TryResolve<IRegraRepository>();
                    if (rep.IsNotNull())
                    {
                        // Keeps only rules marked IsAplicado for this user's id, then passes them
                        // through SplitParentNodes.
                        this._regras = rep.ListarPorUsuario(this._usuario.Id).Where(x => x.IsAplicado).SplitParentNodes().ToList();
                    }
                }

                return this._regras;
            }
        }

        /// <summary>
        /// Recupera o usuario estendido
        /// </summary>
        /// <typeparam name="T">Tipo do usuario estendido</typeparam>
        /// <returns>Usuario estendido</returns>
        public T GetUsuario<T>() where T : IUsuarioCustom
        {
            var retorno = default(T);

            // Without an extended user, as when built from a plain Usuario, the result is
            // default(T).
            if (this._usuarioExtendido.IsNotNull())
            {
                retorno = this._usuarioExtendido.ConvertTo<T>();
            }

            return retorno;                       
        }

        /// <summary>
        /// Valida se o usuario tem acesso a determinada tela a partir do caminho informado
        /// </summary>
        /// <param name="caminho"></param>
        /// <returns></returns>
        public bool HasAcessoTela(string caminho)
        {
            var tela = this.Telas.FirstOrDefault(x => x.Caminho.EquivalentTo(caminho));

            if (tela.IsNotNull())
            {
                return this.HasAcessoTela(tela);
            }

            //Forca diante a falta de uma tela a nao entrar em loop e o usuario conseguir logar
            return true;
        }

        /// <summary>
        /// Verifica se o usuario possui permissao para executar determinada funcionalidade
        /// </summary>
        /// <param name="name">Nome da regra (Telas, Functions etc)</param>
        /// <returns></returns>
        public bool HasAcesso(string name)
        {
            return this.Regras.Any(x => x.Nome.EquivalentTo(name));
        }

        private bool HasAcessoTela(Tela tela)
        {
            // Root grants access only while a debugger is attached.
            bool isRoot = (this.Tipo.HasEnum(EnumUserType.Root) && Debugger.IsAttached); // Usuario Master
            bool isAdmin = this.Tipo.HasEnum(EnumUserType.Admin); // Usuario Admin
            bool isAuthenticated = this.Tipo.HasEnum(EnumUserType.Authenticated); // Usuario Comum

            bool hasRegra = tela.IsNotNull() && tela.Regra.IsNotNull() && tela.Regra.Nome.IsNotEmpty();
            // Tudo negativo para entrar nessa validacao
            bool retorno = isRoot || isAdmin || (isAuthenticated && !hasRegra);

            // Example: an Authenticated user on a screen tied to rule X starts at false here, then
            // becomes true only if Regras holds a rule named X.
            if (!retorno && isAuthenticated && hasRegra)
            {
                retorno = this.HasAcesso(tela.Regra.Nome);
            }

            return retorno;
        }

        private bool IsExibe(Tela tela)
        {
            var retorno = true;
            switch(tela.GetExibicao())
            {
                case EnumTipoAcesso.Autenticado:
                    retorno = this.HasAcessoTela(tela);
                    break;
                case EnumTipoAcesso.Admin:
                    retorno = this.Tipo.HasEnum(EnumUserType.Admin);
                    break;
                case EnumTipoAcesso.Master:
                    retorno = this.Tipo.HasEnum(EnumUserType.Root);
                    break;
                case EnumTipoAcesso.Root:
                    // Both Root and Admin are passed to HasEnum for this level.
                    retorno = this.Tipo.HasEnum(EnumUserType.Root, EnumUserType.Admin);
                    break;
                case EnumTipoAcesso.Nenhum:
                    retorno = false;
                    break;
            }

            return retorno;
        }

        /// <summary>
        /// Set tipo
        /// </summary>
        private void SetTipoUsuario()
        {
            // An Id above zero marks Authenticated. The admin check then overrides it, and the
            // master check overrides both, so an admin who is also master ends as Root. With Id 0
            // and neither check true, the type keeps its default, Anonymous.
            if (this.Usuario.Id > 0)
            {
                this._tipo = EnumUserType.Authenticated;
            }

            // Both checks resolve IUsuarioManager and return false when it can't be resolved.
            bool isAdmin = this.Usuario.IsAdmin();
            bool isRoot = this.Usuario.IsMaster();

            if (isAdmin)
            {
                this._tipo = EnumUserType.Admin;
            }

            if (isRoot)
            {
                this._tipo = EnumUserType.Root;
            }
        }
    }
}
