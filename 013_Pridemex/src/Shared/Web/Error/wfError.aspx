<%@ Page Language="C#" AutoEventWireup="true" EnableSessionState="False" CodeBehind="wfError.aspx.cs" Inherits="Pridemex.Shared.Web.Error.wfError" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>Portal da Transparência</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Erro</h1>
        <p>Ocorreu um erro inesperado ao processar a sua solicitação.</p>
        <a id="A1" runat="server" href="~/Dashboard.aspx">Voltar à página inicial</a>
    </form>
</body>
</html>
