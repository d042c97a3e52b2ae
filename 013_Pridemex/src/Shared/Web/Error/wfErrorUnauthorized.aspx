<%@ Page Language="C#" AutoEventWireup="true" EnableSessionState="False" CodeBehind="wfErrorUnauthorized.aspx.cs" Inherits="Pridemex.Shared.Web.Error.wfErrorUnauthorized" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>Portal da Transparência</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Acesso não autorizado</h1>
        <p>Você não tem permissão para acessar esta página.</p>
        <a id="A1" runat="server" href="~/Dashboard.aspx">Voltar à página inicial</a>
    </form>
</body>
</html>
