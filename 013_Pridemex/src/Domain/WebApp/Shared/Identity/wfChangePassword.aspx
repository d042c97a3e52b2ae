<%@ Page Title="Alterar senha" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfChangePassword.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Identity.wfChangePassword" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppUsuario" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnLogin" runat="server" HeaderText="Alterar a senha" Width="400px">
                <div>Senha atual: <nf:TextBox ID="txtSenhaAtual" runat="server" Width="200px" Password="true" /></div>
                <div>Nova senha: <nf:TextBox ID="txtNovaSenha" runat="server" Width="200px" Password="true" /></div>
                <div>Confirmar senha: <nf:TextBox ID="txtConfirmarSenha" runat="server" Width="200px" Password="true" /></div>
                <nf:Button ID="btnConfirmar" runat="server" Text="Confirmar" OnClick="btnConfirmar_Click" />
            </dx:ASPxRoundPanel>
            <nf:LoadingProgress ID="ldpLoading" runat="server" Text="Carregando..." />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
