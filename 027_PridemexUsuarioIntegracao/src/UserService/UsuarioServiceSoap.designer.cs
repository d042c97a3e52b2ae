namespace Pridemex.Usuario.Integracao.UserService {
    using System.Data;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://usuario.example/", ConfigurationName="UserService.UsuarioServiceSoap")]
    public interface UsuarioServiceSoap {
        
        [OperationContractAttribute(Action="http://usuario.example/PesquisarAtalhoPorUsuario", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        UsuarioAtalho[] PesquisarAtalhoPorUsuario(string idUsuario);

        [OperationContractAttribute(Action="http://usuario.example/SalvarAtalho", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        void SalvarAtalho(string idUsuario, int idTela);

        [OperationContractAttribute(Action="http://usuario.example/ExcluirAtalho", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        void ExcluirAtalho(int idUsuarioAtalho);

        [OperationContractAttribute(Action="http://usuario.example/PesquisarAtalhoPorUsuarioETelaAtivo", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        bool PesquisarAtalhoPorUsuarioETelaAtivo(int idTela, string idUsuario);

        [OperationContractAttribute(Action="http://usuario.example/PesquisarTelaPorNomeFormulario", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Tela PesquisarTelaPorNomeFormulario(string routeName);

        [OperationContractAttribute(Action="http://usuario.example/PesquisarTelaFromDataSetPorSistema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        System.Data.DataSet PesquisarTelaFromDataSetPorSistema(Tela tela);

        [OperationContractAttribute(Action="http://usuario.example/PesquisarListadeMenu", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        System.Data.DataSet PesquisarListadeMenu(Tela tela);

        [OperationContractAttribute(Action="http://usuario.example/ListarTela", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Tela[] ListarTela();

        [OperationContractAttribute(Action="http://usuario.example/AtualizarEstruturaMenu", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        string AtualizarEstruturaMenu(string sgSistema, Tela[] lstTela, Roteamento[] lstRota, TelaPermissaoTipo[] lstTelaPermissao);

        [OperationContractAttribute(Action="http://usuario.example/ObterSistemaPorSigla", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Sistema ObterSistemaPorSigla(string sgSistema);

        [OperationContractAttribute(Action="http://usuario.example/ListarSistema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Sistema[] ListarSistema();

        [OperationContractAttribute(Action="http://usuario.example/ListarUser", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Usuario[] ListarUser();

        [OperationContractAttribute(Action="http://usuario.example/ListarUsuariosPorUnidadeGestora", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Usuario[] ListarUsuariosPorUnidadeGestora(int idUnidadeGestora);

        [OperationContractAttribute(Action="http://usuario.example/ListarPermissoesPorUsuario", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        ListarPermissoesPorUsuarioResponse ListarPermissoesPorUsuario(ListarPermissoesPorUsuarioRequest request);
        
        [OperationContractAttribute(Action="http://usuario.example/UsersInRole", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        UsuarioPermissao[] UsersInRole(string rolename);
        
        [OperationContractAttribute(Action="http://usuario.example/IsUserInRole", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        UsuarioPermissao IsUserInRole(string username, string rolename);
        
        [OperationContractAttribute(Action="http://usuario.example/RoleExists", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        int RoleExists(string rolename);
        
        [OperationContractAttribute(Action="http://usuario.example/FindUsersInRole", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        UsuarioPermissao[] FindUsersInRole(string roleName, string usernameToMatch);
        
        [OperationContractAttribute(Action="http://usuario.example/ChangePassword", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        int ChangePassword(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/ChangePasswordQuestionAndAnswer", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        int ChangePasswordQuestionAndAnswer(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/SalvarUsuario", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        bool SalvarUsuario(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/ExcluirUsuario", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        int ExcluirUsuario(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/AlterarUsuario", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        void AlterarUsuario(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/CountUsers", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        int CountUsers(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/CountUsersPorNome", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        int CountUsersPorNome(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/CountUsersPorEmail", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        int CountUsersPorEmail(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/GetAllUsers", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        System.Data.DataSet GetAllUsers(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/GetNumberOfUsersOnline", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        int GetNumberOfUsersOnline(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/GetUser", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Usuario GetUser(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/GetUserPorEmail", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Usuario GetUserPorEmail(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/GetUserPorCodigo", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Usuario GetUserPorCodigo(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/GetUserPorChave", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Usuario GetUserPorChave(string idUsuario);
        
        [OperationContractAttribute(Action="http://usuario.example/GetUserFromDataSet", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        System.Data.DataSet GetUserFromDataSet(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/GetUserFromDataSetPorChave", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        System.Data.DataSet GetUserFromDataSetPorChave(string idUsuario);
        
        [OperationContractAttribute(Action="http://usuario.example/GetUserFromDataSetPorNome", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        System.Data.DataSet GetUserFromDataSetPorNome(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/GetUserFromDataSetPorEmail", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        System.Data.DataSet GetUserFromDataSetPorEmail(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/UpdateLastActivityDate", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        void UpdateLastActivityDate(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/UpdateLastActivityDateByID", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        void UpdateLastActivityDateByID(Usuario usuario);

        [OperationContractAttribute(Action="http://usuario.example/UnlockUser", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        int UnlockUser(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/LockedOut", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        int LockedOut(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/ValidateUser", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Usuario ValidateUser(Usuario usuario);
    
        [OperationContractAttribute(Action="http://usuario.example/ValidarUnidadeGestoraUsuario", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        bool ValidarUnidadeGestoraUsuario(int idUnidadeGestora, string cdPridemexCripto);

        [OperationContractAttribute(Action="http://usuario.example/UpdateLastLoginDate", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        void UpdateLastLoginDate(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/UpdateFailedPasswordAttempt", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        void UpdateFailedPasswordAttempt(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/UpdateFailedPasswordAnswerAttempt", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        void UpdateFailedPasswordAnswerAttempt(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/UpdateUserPorID", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        void UpdateUserPorID(Usuario usuario);
        
        [OperationContractAttribute(Action="http://usuario.example/ListarUsuariosSemUsuarioCorrente", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Usuario[] ListarUsuariosSemUsuarioCorrente(string nmUsuario);
        
        [OperationContractAttribute(Action="http://usuario.example/ListarUsuariosSemUsuarioCorrentePorSistema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Usuario[] ListarUsuariosSemUsuarioCorrentePorSistema(string nmUsuario, string sgSistema);
        
        [OperationContractAttribute(Action="http://usuario.example/ObterRoteamentosPorSigla", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        Roteamento[] ObterRoteamentosPorSigla(string sgSistema);
        
        [OperationContractAttribute(Action="http://usuario.example/getUrl", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        string getUrl(string arquivoFisico, int idSistema);
        
        [OperationContractAttribute(Action="http://usuario.example/ListarGrupoPorSistema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        GrupoUsuario[] ListarGrupoPorSistema(object idSistema);
        
        [OperationContractAttribute(Action="http://usuario.example/ExcluirGrupo", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        bool ExcluirGrupo(GrupoUsuario grupo);
        
        [OperationContractAttribute(Action="http://usuario.example/SalvarGrupo", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        bool SalvarGrupo(GrupoUsuario grupo);
        
        [OperationContractAttribute(Action="http://usuario.example/ObterGrupo", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        GrupoUsuario ObterGrupo(GrupoUsuario grupo);
        
        [OperationContractAttribute(Action="http://usuario.example/ObterGrupoPorNomeESistema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        GrupoUsuario ObterGrupoPorNomeESistema(GrupoUsuario grupo);
        
        [OperationContractAttribute(Action="http://usuario.example/ListarSemUsuarioCorrente", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        System.Data.DataSet ListarSemUsuarioCorrente(string nmUsuario);

        [OperationContractAttribute(Action="http://usuario.example/ListarSemUsuarioCorrentePorSistema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        System.Data.DataSet ListarSemUsuarioCorrentePorSistema(string nmUsuario, string sgSistema);
        
        [OperationContractAttribute(Action="http://usuario.example/ListarVinculosUsuarioGrupo", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        UsuarioGrupo[] ListarVinculosUsuarioGrupo(string nmUsuario, string tipoUsuario, string sgSistema);
        
        [OperationContractAttribute(Action="http://usuario.example/ListarUsuariosOUGruposPorSistema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        UsuarioGrupo[] ListarUsuariosOUGruposPorSistema(object idSistema, string tipoUsuario);
        
        [OperationContractAttribute(Action="http://usuario.example/ExcluirUsuarioGrupo", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        bool ExcluirUsuarioGrupo(UsuarioGrupo usuariogrupo);
        
        [OperationContractAttribute(Action="http://usuario.example/SalvarUsuarioGrupo", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        bool SalvarUsuarioGrupo(UIDataItemOfUsuarioGrupo[] lista);
        
        [OperationContractAttribute(Action="http://usuario.example/ListarPermissoes", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        UsuarioPermissao[] ListarPermissoes(string nmUsuario, string tipoUsuario, int idSistema);
        
        [OperationContractAttribute(Action="http://usuario.example/ListarPermissaoPorTelaSemConsulta", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        TelaPermissaoTipo[] ListarPermissaoPorTelaSemConsulta(Tela tela);
        
        [OperationContractAttribute(Action="http://usuario.example/SalvarPermissoes", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        bool SalvarPermissoes(string tipoUsuario, UIDataItemOfUsuarioPermissao[] lista);
        
        [OperationContractAttribute(Action="http://usuario.example/ListarUnidadeGestoraPorCodigoPRIDEMEX", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        UnidadeGestora[] ListarUnidadeGestoraPorCodigoPRIDEMEX(string cdPridemex);
        
        [OperationContractAttribute(Action="http://usuario.example/ObterIdPorNomeMunicipio", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownTypeAttribute(typeof(ModelBase))]
        [ServiceKnownTypeAttribute(typeof(UsuarioAtalho[]))]
        int ObterIdPorNomeMunicipio(string NomeMunicipio);
    }
}
