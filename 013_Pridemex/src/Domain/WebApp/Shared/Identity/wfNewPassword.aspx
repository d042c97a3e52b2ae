<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="wfNewPassword.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Identity.wfNewPassword" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>PRIDEMEX - Nova senha</title>
    <link id="Link1" runat="server" rel="stylesheet" type="text/css" href="~/UI/css/pridemex.css" />
    <link id="Link2" runat="server" rel="icon" type="image/png" href="~/UI/img/favicon.png" />
</head>
<body>
    <form id="frmMain" runat="server">
        <asp:ScriptManager ID="ScriptManagerMaster" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <div id="conteudo" runat="server">
                    <dx:ASPxRoundPanel ID="rpnLogin" runat="server" HeaderText="Redefinir a senha" Width="400px">
                        <div>Senha atual: <nf:TextBox ID="txtSenhaAtual" runat="server" Width="200px" Password="true" /></div>
                        <div>Nova senha: <nf:TextBox ID="txtNovaSenha" runat="server" Width="200px" Password="true" /></div>
                        <div>Confirmar senha: <nf:TextBox ID="txtConfirmarSenha" runat="server" Width="200px" Password="true" /></div>
                        <nf:Button ID="btnConfirmar" runat="server" Text="Confirmar" OnClick="btnConfirmar_Click" />
                    </dx:ASPxRoundPanel>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <nf:MessageDialog ID="msdDialog" runat="server" />
        <nf:ListMessageDialog ID="ucListMsgDialog" runat="server" />
    </form>
</body>
</html>
