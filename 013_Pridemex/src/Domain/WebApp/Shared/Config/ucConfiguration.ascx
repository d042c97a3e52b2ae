<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ucConfiguration.ascx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Config.ucConfiguration" %>
<dx:ASPxRoundPanel ID="rpnConfiguration" runat="server" HeaderText="E-mails do sistema" Width="100%">
    <div>E-mail do administrador: <nf:TextBox ID="txtEmailAdmin" runat="server" Width="300px" /></div>
    <div>E-mail do site: <nf:TextBox ID="txtEmailSite" runat="server" Width="300px" /></div>
    <div>E-mail do suporte: <nf:TextBox ID="txtEmailSuporte" runat="server" Width="300px" /></div>
    <div>
        <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
        <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" CausesValidation="false" OnClick="btnCancelar_Click" />
    </div>
</dx:ASPxRoundPanel>
