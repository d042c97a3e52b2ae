<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ucEmailConfiguration.ascx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Config.ucEmailConfiguration" %>
<dx:ASPxRoundPanel ID="rpnEmailConfig" runat="server" HeaderText="Servidor de e-mail (SMTP)" Width="100%">
    <div>Servidor: <nf:TextBox ID="txtServidor" runat="server" Width="300px" /></div>
    <div>Porta: <nf:SpinText ID="txtPorta" runat="server" Width="100px" /></div>
    <div>Usuário: <nf:TextBox ID="txtUsuario" runat="server" Width="300px" /></div>
    <div>Senha: <nf:TextBox ID="txtSenha" runat="server" Width="300px" Password="true" /></div>
    <div>
        <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
        <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" CausesValidation="false" OnClick="btnCancelar_Click" />
    </div>
</dx:ASPxRoundPanel>
