<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Logoff.aspx.cs" Inherits="PortalTransparencia.Admin.Logoff" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sair</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
