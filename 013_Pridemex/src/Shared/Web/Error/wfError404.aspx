<%@ Page Language="C#" AutoEventWireup="true" EnableSessionState="False" CodeBehind="wfError404.aspx.cs" Inherits="Pridemex.Shared.Web.Error.wfError404" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>Portal da Transparência</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Página não encontrada</h1>
        <p>O endereço solicitado não existe.</p>
        <a id="A1" runat="server" href="~/Dashboard.aspx">Voltar à página inicial</a>
    </form>
</body>
</html>
