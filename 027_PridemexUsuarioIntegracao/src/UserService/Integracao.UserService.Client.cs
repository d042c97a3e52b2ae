namespace Pridemex.Usuario.Integracao.UserService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UsuarioServiceSoapClient : System.ServiceModel.ClientBase<UsuarioServiceSoap>, UsuarioServiceSoap {
        
        public UsuarioServiceSoapClient() {
        }
        
        public UsuarioServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UsuarioServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UsuarioServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UsuarioServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public UsuarioAtalho[] PesquisarAtalhoPorUsuario(string idUsuario) {
            return base.Channel.PesquisarAtalhoPorUsuario(idUsuario);
        }
        
        public void SalvarAtalho(string idUsuario, int idTela) {
            base.Channel.SalvarAtalho(idUsuario, idTela);
        }
        
        public void ExcluirAtalho(int idUsuarioAtalho) {
            base.Channel.ExcluirAtalho(idUsuarioAtalho);
        }
        
        public bool PesquisarAtalhoPorUsuarioETelaAtivo(int idTela, string idUsuario) {
            return base.Channel.PesquisarAtalhoPorUsuarioETelaAtivo(idTela, idUsuario);
        }
        
        public Tela PesquisarTelaPorNomeFormulario(string routeName) {
            return base.Channel.PesquisarTelaPorNomeFormulario(routeName);
        }
        
        public System.Data.DataSet PesquisarTelaFromDataSetPorSistema(Tela tela) {
            return base.Channel.PesquisarTelaFromDataSetPorSistema(tela);
        }
        
        public System.Data.DataSet PesquisarListadeMenu(Tela tela) {
            return base.Channel.PesquisarListadeMenu(tela);
        }
        
        public Tela[] ListarTela() {
            return base.Channel.ListarTela();
        }
        
        public string AtualizarEstruturaMenu(string sgSistema, Tela[] lstTela, Roteamento[] lstRota, TelaPermissaoTipo[] lstTelaPermissao) {
            return base.Channel.AtualizarEstruturaMenu(sgSistema, lstTela, lstRota, lstTelaPermissao);
        }
        
        public Sistema ObterSistemaPorSigla(string sgSistema) {
            return base.Channel.ObterSistemaPorSigla(sgSistema);
        }
        
        public Sistema[] ListarSistema() {
            return base.Channel.ListarSistema();
        }
        
        public Usuario[] ListarUser() {
            return base.Channel.ListarUser();
        }
        
        public Usuario[] ListarUsuariosPorUnidadeGestora(int idUnidadeGestora) {
            return base.Channel.ListarUsuariosPorUnidadeGestora(idUnidadeGestora);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListarPermissoesPorUsuarioResponse UsuarioServiceSoap.ListarPermissoesPorUsuario(ListarPermissoesPorUsuarioRequest request) {
            return base.Channel.ListarPermissoesPorUsuario(request);
        }
        
        public UsuarioPermissao[] ListarPermissoesPorUsuario(string nmUsuario, System.Nullable<int> cdPermissaoTipo, System.Nullable<int> flPermitido, int idSistema) {
            ListarPermissoesPorUsuarioRequest inValue = new ListarPermissoesPorUsuarioRequest();
            inValue.nmUsuario = nmUsuario;
            inValue.cdPermissaoTipo = cdPermissaoTipo;
            inValue.flPermitido = flPermitido;
            inValue.idSistema = idSistema;
            ListarPermissoesPorUsuarioResponse retVal = ((UsuarioServiceSoap)(this)).ListarPermissoesPorUsuario(inValue);
            return retVal.ListarPermissoesPorUsuarioResult;
        }
        
        public UsuarioPermissao[] UsersInRole(string rolename) {
            return base.Channel.UsersInRole(rolename);
        }
        
        public UsuarioPermissao IsUserInRole(string username, string rolename) {
            return base.Channel.IsUserInRole(username, rolename);
        }
        
        public int RoleExists(string rolename) {
            return base.Channel.RoleExists(rolename);
        }
        
        public UsuarioPermissao[] FindUsersInRole(string roleName, string usernameToMatch) {
            return base.Channel.FindUsersInRole(roleName, usernameToMatch);
        }
        
        public int ChangePassword(Usuario usuario) {
            return base.Channel.ChangePassword(usuario);
        }
        
        public int ChangePasswordQuestionAndAnswer(Usuario usuario) {
            return base.Channel.ChangePasswordQuestionAndAnswer(usuario);
        }
        
        public bool SalvarUsuario(Usuario usuario) {
            return base.Channel.SalvarUsuario(usuario);
        }
        
        public int ExcluirUsuario(Usuario usuario) {
            return base.Channel.ExcluirUsuario(usuario);
        }
        
        public void AlterarUsuario(Usuario usuario) {
            base.Channel.AlterarUsuario(usuario);
        }
        
        public int CountUsers(Usuario usuario) {
            return base.Channel.CountUsers(usuario);
        }
        
        public int CountUsersPorNome(Usuario usuario) {
            return base.Channel.CountUsersPorNome(usuario);
        }
        
        public int CountUsersPorEmail(Usuario usuario) {
            return base.Channel.CountUsersPorEmail(usuario);
        }

        public System.Data.DataSet GetAllUsers(Usuario usuario) {
            return base.Channel.GetAllUsers(usuario);
        }
        
        public int GetNumberOfUsersOnline(Usuario usuario) {
            return base.Channel.GetNumberOfUsersOnline(usuario);
        }
        
        public Usuario GetUser(Usuario usuario) {
            return base.Channel.GetUser(usuario);
        }
        
        public Usuario GetUserPorEmail(Usuario usuario) {
            return base.Channel.GetUserPorEmail(usuario);
        }
        
        public Usuario GetUserPorCodigo(Usuario usuario) {
            return base.Channel.GetUserPorCodigo(usuario);
        }
        
        public Usuario GetUserPorChave(string idUsuario) {
            return base.Channel.GetUserPorChave(idUsuario);
        }
        
        public System.Data.DataSet GetUserFromDataSet(Usuario usuario) {
            return base.Channel.GetUserFromDataSet(usuario);
        }
        
        public System.Data.DataSet GetUserFromDataSetPorChave(string idUsuario) {
            return base.Channel.GetUserFromDataSetPorChave(idUsuario);
        }
        
        public System.Data.DataSet GetUserFromDataSetPorNome(Usuario usuario) {
            return base.Channel.GetUserFromDataSetPorNome(usuario);
        }
        
        public System.Data.DataSet GetUserFromDataSetPorEmail(Usuario usuario) {
            return base.Channel.GetUserFromDataSetPorEmail(usuario);
        }
        
        public void UpdateLastActivityDate(Usuario usuario) {
            base.Channel.UpdateLastActivityDate(usuario);
        }
        
        public void UpdateLastActivityDateByID(Usuario usuario) {
            base.Channel.UpdateLastActivityDateByID(usuario);
        }
        
        public int UnlockUser(Usuario usuario) {
            return base.Channel.UnlockUser(usuario);
        }
        
        public int LockedOut(Usuario usuario) {
            return base.Channel.LockedOut(usuario);
        }
        
        public Usuario ValidateUser(Usuario usuario) {
            return base.Channel.ValidateUser(usuario);
        }

        public bool ValidarUnidadeGestoraUsuario(int idUnidadeGestora, string cdPridemexCripto)
        {
            return base.Channel.ValidarUnidadeGestoraUsuario(idUnidadeGestora, cdPridemexCripto);
        }
        
        public void UpdateLastLoginDate(Usuario usuario) {
            base.Channel.UpdateLastLoginDate(usuario);
        }
        
        public void UpdateFailedPasswordAttempt(Usuario usuario) {
            base.Channel.UpdateFailedPasswordAttempt(usuario);
        }
        
        public void UpdateFailedPasswordAnswerAttempt(Usuario usuario) {
            base.Channel.UpdateFailedPasswordAnswerAttempt(usuario);
        }
        
        public void UpdateUserPorID(Usuario usuario) {
            base.Channel.UpdateUserPorID(usuario);
        }
        
        public Usuario[] ListarUsuariosSemUsuarioCorrente(string nmUsuario) {
            return base.Channel.ListarUsuariosSemUsuarioCorrente(nmUsuario);
        }
        
        public Usuario[] ListarUsuariosSemUsuarioCorrentePorSistema(string nmUsuario, string sgSistema) {
            return base.Channel.ListarUsuariosSemUsuarioCorrentePorSistema(nmUsuario, sgSistema);
        }
        
        public Roteamento[] ObterRoteamentosPorSigla(string sgSistema) {
            return base.Channel.ObterRoteamentosPorSigla(sgSistema);
        }
        
        public string getUrl(string arquivoFisico, int idSistema) {
            return base.Channel.getUrl(arquivoFisico, idSistema);
        }
        
        public GrupoUsuario[] ListarGrupoPorSistema(object idSistema) {
            return base.Channel.ListarGrupoPorSistema(idSistema);
        }
        
        public bool ExcluirGrupo(GrupoUsuario grupo) {
            return base.Channel.ExcluirGrupo(grupo);
        }
        
        public bool SalvarGrupo(GrupoUsuario grupo) {
            return base.Channel.SalvarGrupo(grupo);
        }
        
        public GrupoUsuario ObterGrupo(GrupoUsuario grupo) {
            return base.Channel.ObterGrupo(grupo);
        }
        
        public GrupoUsuario ObterGrupoPorNomeESistema(GrupoUsuario grupo) {
            return base.Channel.ObterGrupoPorNomeESistema(grupo);
        }
        
        public System.Data.DataSet ListarSemUsuarioCorrente(string nmUsuario) {
            return base.Channel.ListarSemUsuarioCorrente(nmUsuario);
        }
        
        public System.Data.DataSet ListarSemUsuarioCorrentePorSistema(string nmUsuario, string sgSistema) {
            return base.Channel.ListarSemUsuarioCorrentePorSistema(nmUsuario, sgSistema);
        }
        
        public UsuarioGrupo[] ListarVinculosUsuarioGrupo(string nmUsuario, string tipoUsuario, string sgSistema) {
            return base.Channel.ListarVinculosUsuarioGrupo(nmUsuario, tipoUsuario, sgSistema);
        }
        
        public UsuarioGrupo[] ListarUsuariosOUGruposPorSistema(object idSistema, string tipoUsuario) {
            return base.Channel.ListarUsuariosOUGruposPorSistema(idSistema, tipoUsuario);
        }
        
        public bool ExcluirUsuarioGrupo(UsuarioGrupo usuariogrupo) {
            return base.Channel.ExcluirUsuarioGrupo(usuariogrupo);
        }

        public bool SalvarUsuarioGrupo(UIDataItemOfUsuarioGrupo[] lista)
        {
            return base.Channel.SalvarUsuarioGrupo(lista);
        }

        public UsuarioPermissao[] ListarPermissoes(string nmUsuario, string tipoUsuario, int idSistema)
        {
            return base.Channel.ListarPermissoes(nmUsuario, tipoUsuario, idSistema);
        }

        public TelaPermissaoTipo[] ListarPermissaoPorTelaSemConsulta(Tela tela)
        {
            return base.Channel.ListarPermissaoPorTelaSemConsulta(tela);
        }

        public bool SalvarPermissoes(string tipoUsuario, UIDataItemOfUsuarioPermissao[] lista)
        {
            return base.Channel.SalvarPermissoes(tipoUsuario, lista);
        }

        public UnidadeGestora[] ListarUnidadeGestoraPorCodigoPRIDEMEX(string cdPridemex)
        {
            return base.Channel.ListarUnidadeGestoraPorCodigoPRIDEMEX(cdPridemex);
        }

        public int ObterIdPorNomeMunicipio(string NomeMunicipio)
        {
            return base.Channel.ObterIdPorNomeMunicipio(NomeMunicipio);
        }
    }
}
