<%@ Page Language="C#" AutoEventWireup="true" EnableSessionState="False" CodeBehind="wfErrorDbAccess.aspx.cs" Inherits="Pridemex.Shared.Web.Error.wfErrorDbAccess" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>Portal da Transparência</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Banco de dados indisponível</h1>
        <p>Não foi possível acessar o banco de dados do sistema.</p>
        <a id="A1" runat="server" href="~/Dashboard.aspx">Voltar à página inicial</a>
    </form>
</body>
</html>
