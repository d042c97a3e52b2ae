<%@ Page Language="C#" Inherits="PRIDEMEX.RH.SenhaInstalacao" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>PRIDEMEX - RH: instalação</title></head>
<body>
<form id="form1" runat="server">
    <p>Informe a senha do administrador do SQL Server (sa) para criar o login do site.</p>
    <asp:TextBox ID="txtSenha" runat="server" TextMode="Password" />
    <asp:Button ID="btnEnviar" runat="server" OnClick="btnEnviar_Click" Text="Enviar" />
    <asp:Label ID="lblMensgem" runat="server" />
</form>
</body>
</html>
