<%@ Page Language="C#" AutoEventWireup="true" EnableSessionState="False" CodeBehind="wfErrorUnavailable.aspx.cs" Inherits="Pridemex.Shared.Web.Error.wfErrorUnavailable" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>Portal da Transparência</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Sistema indisponível</h1>
        <p>O sistema está temporariamente indisponível.</p>
        <a id="A1" runat="server" href="~/Dashboard.aspx">Voltar à página inicial</a>
    </form>
</body>
</html>
