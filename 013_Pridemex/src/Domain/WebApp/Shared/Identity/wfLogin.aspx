<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="wfLogin.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Identity.wfLogin" %>
<%@ Register Src="~/Shared/Identity/ucLogin.ascx" TagPrefix="uc" TagName="ucLogin" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>PRIDEMEX</title>
    <link id="Link1" runat="server" rel="stylesheet" type="text/css" href="~/UI/css/pridemex.css" />
    <link id="Link2" runat="server" rel="icon" type="image/png" href="~/UI/img/favicon.png" />
</head>
<body>
    <form id="frmMain" runat="server">
        <asp:ScriptManager ID="ScriptManagerMaster" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Image ID="imgSistema" runat="server" />
                <div>Login: <nf:TextBox ID="txtLogin" runat="server" Width="200px" /></div>
                <div>Senha: <nf:TextBox ID="txtSenha" runat="server" Width="200px" Password="true" /></div>
                <uc:ucLogin ID="loginCustom" runat="server" />
                <div>
                    <nf:Button ID="btnEntrar" runat="server" Text="Entrar" OnClick="btnEntrar_Click" />
                    <nf:Button ID="btnLimpar" runat="server" Text="Limpar" CausesValidation="false" OnClick="btnLimpar_Click" />
                </div>
                <div>
                    <a id="lnkRecover" runat="server" href="~/Shared/Identity/wfRecoverPassword.aspx">Esqueci a senha</a>
                    <a id="lnkRegister" runat="server" href="~/Shared/Identity/wfRegister.aspx">Cadastre-se</a>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <span id="spanVersao" runat="server"></span>
        <nf:MessageDialog ID="msdDialog" runat="server" />
        <nf:ListMessageDialog ID="ucListMsgDialog" runat="server" />
        <nf:LoadingProgress ID="ldpLoading" runat="server" Text="Carregando..." />
    </form>
</body>
</html>
