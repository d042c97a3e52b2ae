/*
 * Gives the rest of the program plain method calls to a remote SOAP user service, covering
 * shortcuts, screens, menus, systems, permissions, users, groups, user–group links and managing
 * units. Each method creates its own channel from a new UsuarioService, makes one service call and
 * returns the outcome, so the class keeps no fields and its methods need no setup or calling
 * order. Array replies are copied into List objects: most methods turn a null array into a null
 * list, but the two user listing methods return an empty list instead. The group, link and
 * permission save and delete calls, and UpdateUserPorID, turn exceptions into a Resultado marked
 * SUCESSO or FALHA with a message.
 */
using Pridemex.Usuario.Integracao.UserService;

using System.Collections.Generic;
using System.Data;

using Pridemex.Framework.Base;
using System;

namespace Pridemex.Usuario.Integracao
{
    /// <summary>
    /// Has no fields and no constructor logic, so an instance carries no connection, user or cache
    /// state from one call to the next.
    /// </summary>
    public class clsGeralIntegracaoUsuario
    {

        #region "AtalhoUsuario"

        /// <summary>
        /// Fetches the shortcuts saved for idUsuario and copies them into a list in reply order.
        /// For example, a reply of 3 entries gives a 3-item list, a zero-length array gives an
        /// empty list, and a null reply gives null, so callers must test for null before iterating.
        /// </summary>
        public List<UserService.UsuarioAtalho> PesquisarAtalhoPorUsuario(string idUsuario)
        {
            // A new channel is taken from a fresh UsuarioService on every call, and the same line
            // opens each method in this class; a fault while creating it reaches the caller,
            // because nothing here catches it.
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

            UserService.UsuarioAtalho[] lst = usuarioserviceclient.PesquisarAtalhoPorUsuario(idUsuario);

            // Stays null unless the service sent an array, which keeps a null reply distinct from
            // an empty one; most array-returning methods below repeat this pattern.
            List<UserService.UsuarioAtalho> _lst = null;
            if (lst != null)
            {
                _lst = new List<UserService.UsuarioAtalho>();
                foreach (UsuarioAtalho usuariaAtalho in lst)
                {
                    _lst.Add(usuariaAtalho);
                }
            }

            return _lst;
        }


        /// <summary>
        /// Sends the user and screen pair and returns nothing; success can only be inferred from
        /// the absence of an exception.
        /// </summary>
        public void SalvarAtalho(string idUsuario, int idTela)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            usuarioserviceclient.SalvarAtalho(idUsuario, idTela);
        }


        /// <summary>
        /// Deletes a shortcut by its own key, idUsuarioAtalho, not by the user and screen pair used
        /// by SalvarAtalho.
        /// </summary>
        public void ExcluirAtalho(int idUsuarioAtalho)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            usuarioserviceclient.ExcluirAtalho(idUsuarioAtalho);
        }

        /// <summary>
        /// Returns the service's bool unchanged; the argument order here is screen first and user
        /// second, the reverse of SalvarAtalho, so the two must not be swapped when calling.
        /// </summary>
        public bool PesquisarAtalhoPorUsuarioETelaAtivo(int idTela, string idUsuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.PesquisarAtalhoPorUsuarioETelaAtivo(idTela, idUsuario);
        }

        #endregion

        #region "Tela"

        /// <summary>
        /// Looks up the screen registered under routeName and passes the service's reply through
        /// without checking it.
        /// </summary>
        public UserService.Tela PesquisarTelaPorNomeFormulario(string routeName)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.PesquisarTelaPorNomeFormulario(routeName);
        }
        /// <summary>
        /// Sends the Tela object as a filter and returns the service's DataSet as it comes, without
        /// reading or reshaping its tables.
        /// </summary>
        public System.Data.DataSet PesquisarTelaFromDataSetPorSistema(Tela tela)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.PesquisarTelaFromDataSetPorSistema(tela);
        }
        /// <summary>
        /// Same pass-through as the method above, but against the menu-list operation.
        /// </summary>
        public System.Data.DataSet PesquisarListadeMenu(Tela tela)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.PesquisarListadeMenu(tela);
        }
        #endregion

        #region "Roteamento"

        /// <summary>
        /// Lists all screens using the same copy pattern: null reply gives null, otherwise a list
        /// in reply order.
        /// </summary>
        public List<UserService.Tela> ListarTela()
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

            UserService.Tela[] lst = usuarioserviceclient.ListarTela();

            List<UserService.Tela> _lst = null;
            if (lst != null)
            {
                _lst = new List<UserService.Tela>();
                foreach (Tela tela in lst)
                {
                    _lst.Add(tela);
                }
            }

            return _lst;
        }

        /// <summary>
        /// Sends a system's screens, routes and screen-permission types to the service in one call
        /// and returns its string reply. The lists are copied to arrays because the service
        /// contract takes arrays. A null list throws NullReferenceException at Count before the
        /// service is contacted, while an empty list is sent as a zero-length array.
        /// </summary>
        public string AtualizarEstruturaMenu(string sgSistema, List<Tela> lstTela, List<Roteamento> lstRota, List<TelaPermissaoTipo> lstTelaPermissao)
        {
            // Each array is sized from Count so CopyTo fills it exactly and in list order; for
            // example, 5 screens give a Tela[5] with element 0 being the list's first item.
            Tela[] arTela = new Tela[lstTela.Count];
            lstTela.CopyTo(arTela);

            Roteamento[] arRota = new Roteamento[lstRota.Count];
            lstRota.CopyTo(arRota);

            TelaPermissaoTipo[] arTelaPermissao = new TelaPermissaoTipo[lstTelaPermissao.Count];
            lstTelaPermissao.CopyTo(arTelaPermissao);

            // The channel is created only after all three copies succeed, so a null argument fails
            // before any request leaves the process.
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.AtualizarEstruturaMenu(sgSistema, arTela, arRota, arTelaPermissao);
        }

        #endregion

        #region Sistema

        /// <summary>
        /// Returns the system record for sgSistema exactly as the service sends it.
        /// </summary>
        public UserService.Sistema ObterSistemaPorSigla(string sgSistema)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.ObterSistemaPorSigla(sgSistema);
        }

        /// <summary>
        /// Lists systems; a null reply gives null, otherwise one list item per array entry.
        /// </summary>
        public List<UserService.Sistema> ListarSistema()
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

            UserService.Sistema[] lst = usuarioserviceclient.ListarSistema();

            List<UserService.Sistema> _lst = null;
            if (lst != null)
            {
                _lst = new List<UserService.Sistema>();
                foreach (Sistema sistema in lst)
                {
                    _lst.Add(sistema);
                }
            }

            return _lst;
        }

        #endregion

        #region Permissao

        /// <summary>
        /// Unlike the other calls, this operation takes a ListarPermissoesPorUsuarioRequest built
        /// from the four arguments in declared order and answers with a response wrapper whose
        /// ListarPermissoesPorUsuarioResult holds the array. Null values of cdPermissaoTipo and
        /// flPermitido are placed in the request unchanged.
        /// </summary>
        public List<UserService.UsuarioPermissao> ListarPermissoesPorUsuario(string nmUsuario, int? cdPermissaoTipo, int? flPermitido, int idSistema)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

            Pridemex.Usuario.Integracao.UserService.ListarPermissoesPorUsuarioResponse lst = usuarioserviceclient.ListarPermissoesPorUsuario(new ListarPermissoesPorUsuarioRequest(nmUsuario, cdPermissaoTipo, flPermitido, idSistema));

            List<UserService.UsuarioPermissao> _lst = null;
            // Both the response object and ListarPermissoesPorUsuarioResult are checked for null
            // here, so a missing array returns null like the other list methods.
            if (lst != null && lst.ListarPermissoesPorUsuarioResult != null)
            {
                _lst = new List<UserService.UsuarioPermissao>();
                foreach (UsuarioPermissao usuarioPermissao in lst.ListarPermissoesPorUsuarioResult)
                {
                    _lst.Add(usuarioPermissao);
                }
            }

            return _lst;
        }

        #endregion

        #region "Membership Custom"

        /// <summary>
        /// Lists the permission records the service returns for rolename, with a null reply giving
        /// a null list.
        /// </summary>
        public List<UserService.UsuarioPermissao> UsersInRole(string rolename)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            UserService.UsuarioPermissao[] lst = usuarioserviceclient.UsersInRole(rolename);

            List<UserService.UsuarioPermissao> _lst = null;
            if (lst != null)
            {
                _lst = new List<UserService.UsuarioPermissao>();
                foreach (UsuarioPermissao usuarioPermissao in lst)
                {
                    _lst.Add(usuarioPermissao);
                }
            }

            return _lst;
        }

        /// <summary>
        /// Returns a UsuarioPermissao record rather than a bool, so the caller must read the record
        /// itself to decide membership.
        /// </summary>
        public UserService.UsuarioPermissao IsUserInRole(string username, string rolename)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.IsUserInRole(username, rolename);
        }

        /// <summary>
        /// Passes back the service's integer without turning it into a bool; its values are decided
        /// by the service.
        /// </summary>
        public Int32 RoleExists(string rolename)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.RoleExists(rolename);
        }

        /// <summary>
        /// Sends both the role and the user-name pattern and copies the matches into a list; a null
        /// reply gives null.
        /// </summary>
        public List<UserService.UsuarioPermissao> FindUsersInRole(string roleName, string usernameToMatch)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

            UserService.UsuarioPermissao[] lst = usuarioserviceclient.FindUsersInRole(roleName, usernameToMatch);

            List<UserService.UsuarioPermissao> _lst = null;
            if (lst != null)
            {
                _lst = new List<UserService.UsuarioPermissao>();
                foreach (UsuarioPermissao usuarioPermissao in lst)
                {
                    _lst.Add(usuarioPermissao);
                }
            }

            return _lst;
        }

        /// <summary>
        /// Sends the whole Usuario object and returns the service's integer unchanged; the same
        /// holds for the method that follows.
        /// </summary>
        public int ChangePassword(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.ChangePassword(usuario);
        }

        public int ChangePasswordQuestionAndAnswer(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.ChangePasswordQuestionAndAnswer(usuario);
        }

        /// <summary>
        /// Returns the service's bool directly instead of wrapping it in a Resultado as the group
        /// and link saves below do, so exceptions here reach the caller.
        /// </summary>
        public bool SalvarUsuario(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.SalvarUsuario(usuario);
        }

        /// <summary>
        /// Returns the service's integer without interpretation; any exception propagates.
        /// </summary>
        public int ExcluirUsuario(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.ExcluirUsuario(usuario);
        }

        /// <summary>
        /// Sends the changed user and returns nothing, so only an exception signals failure.
        /// </summary>
        public void AlterarUsuario(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            usuarioserviceclient.AlterarUsuario(usuario);
        }

        /// <summary>
        /// Each of the three counting methods passes the Usuario filter through and returns the
        /// service's count as received.
        /// </summary>
        public int CountUsersPorNome(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.CountUsersPorNome(usuario);
        }

        public int CountUsersPorEmail(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.CountUsersPorEmail(usuario);
        }

        public int CountUsers(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.CountUsers(usuario);
        }

        /// <summary>
        /// Returns the service's DataSet of users for the given filter without reading it.
        /// </summary>
        public DataSet GetAllUsers(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.GetAllUsers(usuario);
        }

        /// <summary>
        /// Passes through the service's count of online users.
        /// </summary>
        public int GetNumberOfUsersOnline(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.GetNumberOfUsersOnline(usuario);
        }

        /// <summary>
        /// The user lookups below take a Usuario carrying the search values and return whatever
        /// Usuario the service sends back.
        /// </summary>
        public UserService.Usuario GetUser(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.GetUser(usuario);
        }

        public UserService.Usuario GetUserPorEmail(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.GetUserPorEmail(usuario);
        }

        public UserService.Usuario GetUserPorCodigo(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.GetUserPorCodigo(usuario);
        }

        /// <summary>
        /// Looks a user up by a string key rather than by a Usuario object.
        /// </summary>
        public UserService.Usuario GetUserPorChave(string idUsuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.GetUserPorChave(idUsuario);
        }

        /// <summary>
        /// The DataSet lookups that follow mirror the Usuario lookups but return the service's
        /// DataSet unchanged.
        /// </summary>
        public DataSet GetUserFromDataSet(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.GetUserFromDataSet(usuario);
        }

        public DataSet GetUserFromDataSetPorChave(string idUsuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.GetUserFromDataSetPorChave(idUsuario);
        }

        public DataSet GetUserFromDataSetPorNome(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.GetUserFromDataSetPorNome(usuario);
        }

        public DataSet GetUserFromDataSetPorEmail(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.GetUserFromDataSetPorEmail(usuario);
        }

        /// <summary>
        /// Both activity updates send the Usuario and return nothing; they differ only in which
        /// service operation is called.
        /// </summary>
        public void UpdateLastActivityDate(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            usuarioserviceclient.UpdateLastActivityDate(usuario);
        }

        public void UpdateLastActivityDateByID(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            usuarioserviceclient.UpdateLastActivityDateByID(usuario);
        }

        /// <summary>
        /// Returns the service's integer from the unlock request unchanged.
        /// </summary>
        public int UnlockUser(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.UnlockUser(usuario);
        }
        /// <summary>
        /// Returns the service's integer for the lock-out request unchanged.
        /// </summary>
        public int LockedOut(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.LockedOut(usuario);
        }

        /// <summary>
        /// Returns the Usuario the service sends for the credentials in usuario; what a failed
        /// check returns is decided by the service.
        /// </summary>
        public UserService.Usuario ValidateUser(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.ValidateUser(usuario);
        }

        /// <summary>
        /// Forwards cdPridemexCripto exactly as received; no decoding or encoding happens in this
        /// method.
        /// </summary>
        public bool ValidarUnidadeGestoraUsuario(int idUnidadeGestora, string cdPridemexCripto)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.ValidarUnidadeGestoraUsuario(idUnidadeGestora, cdPridemexCripto);
        }

        /// <summary>
        /// Records the login date through the service; returns nothing.
        /// </summary>
        public void UpdateLastLoginDate(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            usuarioserviceclient.UpdateLastLoginDate(usuario);
        }

        /// <summary>
        /// Records a failed password attempt through the service; returns nothing.
        /// </summary>
        public void UpdateFailedPasswordAttempt(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            usuarioserviceclient.UpdateFailedPasswordAttempt(usuario);
        }

        /// <summary>
        /// Records a failed password-answer attempt through the service; returns nothing.
        /// </summary>
        public void UpdateFailedPasswordAnswerAttempt(UserService.Usuario usuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            usuarioserviceclient.UpdateFailedPasswordAnswerAttempt(usuario);
        }

        /// <summary>
        /// Unlike most list methods here, _lst starts as an empty list, so a null reply returns an
        /// empty list and callers can iterate without a null check.
        /// </summary>
        public List<UserService.Usuario> ListarUsuariosSemUsuarioCorrente(string nmUsuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            UserService.Usuario[] lst = usuarioserviceclient.ListarUsuariosSemUsuarioCorrente(nmUsuario);

            List<UserService.Usuario> _lst = new List<UserService.Usuario>();
            if (lst != null)
            {

                foreach (UserService.Usuario usuario in lst)
                {
                    _lst.Add(usuario);
                }
            }

            return _lst;
        }

        /// <summary>
        /// Same empty-list-on-null behaviour as the method above, with the system code as an extra
        /// filter sent to the service.
        /// </summary>
        public List<UserService.Usuario> ListarUsuariosSemUsuarioCorrentePorSistema(string nmUsuario, string sgSistema)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            UserService.Usuario[] lst = usuarioserviceclient.ListarUsuariosSemUsuarioCorrentePorSistema(nmUsuario, sgSistema);

            List<UserService.Usuario> _lst = new List<UserService.Usuario>();
            if (lst != null)
            {

                foreach (UserService.Usuario usuario in lst)
                {
                    _lst.Add(usuario);
                }
            }

            return _lst;
        }

        /// <summary>
        /// The service call returns nothing, so SUCESSO means only that no exception was raised;
        /// any exception, including one from creating the channel, becomes a FALHA result carrying
        /// the exception's message.
        /// </summary>
        public Resultado UpdateUserPorID(UserService.Usuario usuario)
        {
            Resultado res = new Resultado();

            try
            {
                UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
                usuarioserviceclient.UpdateUserPorID(usuario);
                res.Status = StatusResultado.SUCESSO;
                res.Mensagens.Add(new Resultado.Mensagem("Usuário atualizado com sucesso.", Resultado.Mensagem.StatusMensagem.OK));
                return res;
            }
            catch (Exception ex)
            {
                // A new Resultado is built in the catch so the error result holds only the error
                // message, never a status or message set before the failure.
                res = new Resultado();
                res.Status = StatusResultado.FALHA;
                res.Mensagens.Add(new Resultado.Mensagem(ex.Message, Resultado.Mensagem.StatusMensagem.ERRO));
                return res;
            }
        }

        #endregion

        #region "SiteMap"

        /// <summary>
        /// Lists the routes for a system code; a null reply gives null, otherwise a list in reply
        /// order.
        /// </summary>
        public List<UserService.Roteamento> ObterRoteamentosPorSigla(string sgSistema)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

            UserService.Roteamento[] lst = usuarioserviceclient.ObterRoteamentosPorSigla(sgSistema);

            List<UserService.Roteamento> _lst = null;
            if (lst != null)
            {
                _lst = new List<UserService.Roteamento>();
                foreach (Roteamento roteamento in lst)
                {
                    _lst.Add(roteamento);
                }
            }

            return _lst;
        }

        #endregion

        #region "Configuracao"

        /// <summary>
        /// Returns the service's string for the physical file and system pair unchanged.
        /// </summary>
        public String getUrl(string arquivoFisico, int idSistema)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.getUrl(arquivoFisico, idSistema);
        }

        #endregion

        #region "GrupoUsuario"

        /// <summary>
        /// idSistema is typed object and passed on without conversion; a null reply gives a null
        /// list.
        /// </summary>
        public List<UserService.GrupoUsuario> ListarGrupoPorSistema(object idSistema)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

            UserService.GrupoUsuario[] lst = usuarioserviceclient.ListarGrupoPorSistema(idSistema);

            List<UserService.GrupoUsuario> _lst = null;
            if (lst != null)
            {
                _lst = new List<UserService.GrupoUsuario>();
                foreach (GrupoUsuario grupo in lst)
                {
                    _lst.Add(grupo);
                }
            }

            return _lst;

        }

        /// <summary>
        /// Turns the service's bool into a Resultado: true gives SUCESSO with a confirmation
        /// message, and false is thrown so that it, like channel and service errors, comes back as
        /// FALHA with its message.
        /// </summary>
        public Resultado ExcluirGrupo(UserService.GrupoUsuario grupo)
        {
            Resultado res = new Resultado();
            try
            {
                UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

                bool retorno = usuarioserviceclient.ExcluirGrupo(grupo);

                if (retorno)
                {
                    res.Status = StatusResultado.SUCESSO;
                    res.Mensagens.Add(new Resultado.Mensagem("Grupo excluido com sucesso.", Resultado.Mensagem.StatusMensagem.OK));
                }
                else
                {
                    // Throwing here routes the false case into the catch below, so both failure
                    // paths produce the same FALHA shape with "Problema ao excluir o grupo." as
                    // its message.
                    throw new Exception("Problema ao excluir o grupo.");
                }

                return res;
            }
            catch (Exception ex)
            {
                // Starts from a fresh Resultado so no success message added earlier can appear
                // beside the error.
                res = new Resultado();
                res.Status = StatusResultado.FALHA;
                res.Mensagens.Add(new Resultado.Mensagem(ex.Message, Resultado.Mensagem.StatusMensagem.ERRO));
                return res;
            }

        }

        /// <summary>
        /// Follows the same bool-to-Resultado flow as ExcluirGrupo, with save messages in place of
        /// delete messages.
        /// </summary>
        public Resultado SalvarGrupo(UserService.GrupoUsuario grupo)
        {
            Resultado res = new Resultado();
            try
            {
                UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

                bool retorno = usuarioserviceclient.SalvarGrupo(grupo);

                if (retorno)
                {
                    res.Status = StatusResultado.SUCESSO;
                    res.Mensagens.Add(new Resultado.Mensagem("Grupo salvo com sucesso.", Resultado.Mensagem.StatusMensagem.OK));
                }
                else
                {
                    // Sends the false reply through the catch so it is reported exactly like an
                    // exception.
                    throw new Exception("Problema ao gravar o grupo.");
                }

                return res;
            }
            catch (Exception ex)
            {
                res = new Resultado();
                res.Status = StatusResultado.FALHA;
                res.Mensagens.Add(new Resultado.Mensagem(ex.Message, Resultado.Mensagem.StatusMensagem.ERRO));
                return res;
            }

        }

        /// <summary>
        /// Returns the group record the service finds for the filter group; no Resultado wrapping,
        /// so errors propagate.
        /// </summary>
        public UserService.GrupoUsuario ObterGrupo(UserService.GrupoUsuario grupo)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.ObterGrupo(grupo);
        }

        /// <summary>
        /// Looks the group up by the name and system held in grupo and returns the service's reply
        /// unchanged.
        /// </summary>
        public UserService.GrupoUsuario ObterGrupoPorNomeESistema(UserService.GrupoUsuario grupo)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.ObterGrupoPorNomeESistema(grupo);
        }


        #endregion

        #region "UsuarioGrupo"

        /// <summary>
        /// Returns the service's DataSet as received; the next method adds the system code as a
        /// filter.
        /// </summary>
        public DataSet ListarSemUsuarioCorrente(string nmUsuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.ListarSemUsuarioCorrente(nmUsuario);
        }
        public DataSet ListarSemUsuarioCorrentePorSistema(string nmUsuario, string sgSistema)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;
            return usuarioserviceclient.ListarSemUsuarioCorrentePorSistema(nmUsuario, sgSistema);
        }

        /// <summary>
        /// Copies the links for the user, user type and system into a list, returning null on a
        /// null reply.
        /// </summary>
        public List<UserService.UsuarioGrupo> ListarVinculosUsuarioGrupo(string nmUsuario, string tipoUsuario, string sgSistema)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

            UserService.UsuarioGrupo[] lst = usuarioserviceclient.ListarVinculosUsuarioGrupo(nmUsuario, tipoUsuario, sgSistema);

            List<UserService.UsuarioGrupo> _lst = null;
            if (lst != null)
            {
                _lst = new List<UserService.UsuarioGrupo>();
                foreach (UsuarioGrupo usuariogrupo in lst)
                {
                    _lst.Add(usuariogrupo);
                }
            }

            return _lst;

        }

        /// <summary>
        /// Same copy pattern, with idSistema typed object and forwarded without conversion.
        /// </summary>
        public List<UserService.UsuarioGrupo> ListarUsuariosOUGruposPorSistema(object idSistema, string tipoUsuario)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

            UserService.UsuarioGrupo[] lst = usuarioserviceclient.ListarUsuariosOUGruposPorSistema(idSistema, tipoUsuario);

            List<UserService.UsuarioGrupo> _lst = null;
            if (lst != null)
            {
                _lst = new List<UserService.UsuarioGrupo>();
                foreach (UsuarioGrupo usuariogrupo in lst)
                {
                    _lst.Add(usuariogrupo);
                }
            }

            return _lst;
        }

        /// <summary>
        /// Reports a false reply as FALHA by throwing into the shared catch, as the group methods
        /// do.
        /// </summary>
        public Resultado ExcluirUsuarioGrupo(UserService.UsuarioGrupo usuariogrupo)
        {

            Resultado res = new Resultado();
            try
            {
                UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

                bool retorno = usuarioserviceclient.ExcluirUsuarioGrupo(usuariogrupo);

                if (retorno)
                {
                    res.Status = StatusResultado.SUCESSO;
                    res.Mensagens.Add(new Resultado.Mensagem("Vinculo excluido com sucesso.", Resultado.Mensagem.StatusMensagem.OK));
                }
                else
                {
                    throw new Exception("Problema ao excluir o vínculo.");
                }

                return res;
            }
            catch (Exception ex)
            {
                res = new Resultado();
                res.Status = StatusResultado.FALHA;
                res.Mensagens.Add(new Resultado.Mensagem(ex.Message, Resultado.Mensagem.StatusMensagem.ERRO));
                return res;
            }

        }

        /// <summary>
        /// Sends the whole array of link items in one service call and reports the outcome as a
        /// single Resultado for the batch.
        /// </summary>
        public Resultado SalvarUsuarioGrupo(UserService.UIDataItemOfUsuarioGrupo[] lista)
        {
            Resultado res = new Resultado();
            try
            {
                UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

                bool retorno = usuarioserviceclient.SalvarUsuarioGrupo(lista);

                if (retorno)
                {
                    res.Status = StatusResultado.SUCESSO;
                    res.Mensagens.Add(new Resultado.Mensagem("Vinculo gravado com sucesso.", Resultado.Mensagem.StatusMensagem.OK));
                }
                else
                {
                    // Routes a false reply into the catch so it is reported as FALHA with this
                    // message.
                    throw new Exception("Problema ao gravar o vínculo.");
                }

                return res;
            }
            catch (Exception ex)
            {
                res = new Resultado();
                res.Status = StatusResultado.FALHA;
                res.Mensagens.Add(new Resultado.Mensagem(ex.Message, Resultado.Mensagem.StatusMensagem.ERRO));
                return res;
            }

        }

        #endregion

        #region "PermissaoTipo"

        /// <summary>
        /// Lists permissions for a user or group in a system; a null reply gives null, not an empty
        /// list.
        /// </summary>
        public List<UserService.UsuarioPermissao> ListarPermissoes(string nmUsuario, string tipoUsuario, int idSistema)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

            UserService.UsuarioPermissao[] lst = usuarioserviceclient.ListarPermissoes(nmUsuario, tipoUsuario, idSistema);

            List<UserService.UsuarioPermissao> _lst = null;
            if (lst != null)
            {
                _lst = new List<UserService.UsuarioPermissao>();
                foreach (UsuarioPermissao usuarioPermissao in lst)
                {
                    _lst.Add(usuarioPermissao);
                }
            }

            return _lst;
        }

        /// <summary>
        /// Lists the permission types for the given screen, copying them in reply order; a null
        /// reply gives null.
        /// </summary>
        public List<UserService.TelaPermissaoTipo> ListarPermissaoPorTelaSemConsulta(Tela tela)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

            UserService.TelaPermissaoTipo[] lst = usuarioserviceclient.ListarPermissaoPorTelaSemConsulta(tela);

            List<UserService.TelaPermissaoTipo> _lst = null;
            if (lst != null)
            {
                _lst = new List<UserService.TelaPermissaoTipo>();
                foreach (TelaPermissaoTipo telapermissaotipo in lst)
                {
                    _lst.Add(telapermissaotipo);
                }
            }

            return _lst;
        }

        /// <summary>
        /// Sends tipoUsuario and the whole array in one call; a true reply gives SUCESSO, while
        /// false or any exception gives FALHA with its message.
        /// </summary>
        public Resultado SalvarPermissoes(string tipoUsuario, UserService.UIDataItemOfUsuarioPermissao[] lista)
        {
            Resultado res = new Resultado();
            try
            {
                UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

                bool retorno = usuarioserviceclient.SalvarPermissoes(tipoUsuario, lista);

                if (retorno)
                {
                    res.Status = StatusResultado.SUCESSO;
                    res.Mensagens.Add(new Resultado.Mensagem("Permissões gravadas com sucesso.", Resultado.Mensagem.StatusMensagem.OK));
                }
                else
                {
                    // Sending false through the catch gives the caller one FALHA path for both
                    // rejection and error.
                    throw new Exception("Problema ao gravar as permissões.");
                }

                return res;
            }
            catch (Exception ex)
            {
                res = new Resultado();
                res.Status = StatusResultado.FALHA;
                res.Mensagens.Add(new Resultado.Mensagem(ex.Message, Resultado.Mensagem.StatusMensagem.ERRO));
                return res;
            }
        }

        #endregion

        #region "UnidadeGestora"

        /// <summary>
        /// Lists the managing units for cdPridemex; a null reply gives null, otherwise one list
        /// item per array entry in order.
        /// </summary>
        public List<UserService.UnidadeGestora> ListarUnidadeGestoraPorCodigoPRIDEMEX(string cdPridemex)
        {
            UserService.UsuarioServiceSoap usuarioserviceclient = new UsuarioService().Channel;

            UserService.UnidadeGestora[] lst = usuarioserviceclient.ListarUnidadeGestoraPorCodigoPRIDEMEX(cdPridemex);

            List<UserService.UnidadeGestora> _lst = null;
            if (lst != null)
            {
                _lst = new List<UserService.UnidadeGestora>();
                foreach (UnidadeGestora unidadegestora in lst)
                {
                    _lst.Add(unidadegestora);
                }
            }

            return _lst;
        }

        #endregion
    }
}
