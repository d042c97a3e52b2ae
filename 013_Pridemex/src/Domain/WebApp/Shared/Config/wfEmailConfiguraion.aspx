<%@ Page Title="Servidor de e-mail" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfEmailConfiguraion.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Config.wfEmailConfiguraion" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppEmailConfig" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnEmailConfig" runat="server" HeaderText="Servidor de e-mail (SMTP)" Width="100%">
                <div>Servidor: <nf:TextBox ID="txtServidor" runat="server" Width="300px" /></div>
                <div>Porta: <nf:SpinEdit ID="txtPorta" runat="server" Width="100px" /></div>
                <div>Usuário: <nf:TextBox ID="txtUsuario" runat="server" Width="300px" /></div>
                <div>Senha: <nf:TextBox ID="txtSenha" runat="server" Width="300px" Password="true" /></div>
                <div>
                    <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
                    <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" CausesValidation="false" OnClick="btnCancelar_Click" />
                </div>
            </dx:ASPxRoundPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
