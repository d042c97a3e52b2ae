<%@ Page Title="Configuração de usuários" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfUserConfiguration.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Config.wfUserConfiguration" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppUserConfig" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnUserConfig" runat="server" HeaderText="Cadastro de usuários" Width="100%">
                <div><nf:CheckBox ID="ckbLoginEmail" runat="server" Text="Login pelo e-mail" AutoPostBack="true" OnCheckedChanged="ckbLoginEmail_CheckedChanged" /></div>
                <div><nf:CheckBox ID="ckbRequerEmail" runat="server" Text="E-mail obrigatório" /></div>
                <div><nf:CheckBox ID="ckbCadastroAdmin" runat="server" Text="Cadastro somente pelo administrador" /></div>
                <div><nf:CheckBox ID="ckbPerguntaResposta" runat="server" Text="Exigir pergunta e resposta" /></div>
                <div><nf:CheckBox ID="ckbUsuarioCustomizado" runat="server" Text="Usuário customizado" /></div>
            </dx:ASPxRoundPanel>
            <dx:ASPxRoundPanel ID="rpnBloqueio" runat="server" HeaderText="Bloqueio" Width="100%">
                <div><nf:CheckBox ID="ckbBloqueiaUsuario" runat="server" Text="Bloquear usuário após falhas de login" AutoPostBack="true" OnCheckedChanged="ckbBloqueiaUsuario_CheckedChanged" /></div>
                <div>Quantidade de falhas: <nf:SpinEdit ID="txtQtdFalha" runat="server" Width="100px" /></div>
                <div>Tempo de bloqueio (minutos): <nf:SpinEdit ID="txtTempoBloqueio" runat="server" Width="100px" /></div>
            </dx:ASPxRoundPanel>
            <dx:ASPxRoundPanel ID="rpnSenha" runat="server" HeaderText="Senha" Width="100%">
                <div>Tamanho mínimo: <nf:SpinEdit ID="txtTamanhoSenha" runat="server" Width="100px" /></div>
                <div>Formato: <nf:TextBox ID="txtFormatoSenha" runat="server" Width="300px" /></div>
                <div><nf:CheckBox ID="ckbRecuperarSenha" runat="server" Text="Permitir recuperar a senha" /></div>
                <div><nf:CheckBox ID="ckbResetarSenha" runat="server" Text="Permitir redefinir a senha" /></div>
                <div>Frequência de redefinição (dias): <nf:SpinEdit ID="txtFrequenciaResetar" runat="server" Width="100px" /></div>
                <div><nf:CheckBox ID="ckbHistoricoSenha" runat="server" Text="Manter histórico de senhas" AutoPostBack="true" OnCheckedChanged="ckbHistoricoSenha_CheckedChanged" /></div>
                <div>Senhas no histórico: <nf:SpinEdit ID="txtHitoricoSenha" runat="server" Width="100px" /></div>
            </dx:ASPxRoundPanel>
            <div>
                <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
                <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" CausesValidation="false" OnClick="btnCancelar_Click" />
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
