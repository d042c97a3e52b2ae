<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm2.aspx.cs" Inherits="PortalTransparencia.WebForm2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebForm2</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ListBox ID="lb1" runat="server" /><asp:ListBox ID="lb2" runat="server" /><asp:ListBox ID="lb3" runat="server" /><asp:ListBox ID="lb4" runat="server" />
        <br />
        <asp:ListBox ID="gb1" runat="server" /><asp:ListBox ID="gb2" runat="server" /><asp:ListBox ID="gb3" runat="server" /><asp:ListBox ID="gb4" runat="server" />
        <asp:ListBox ID="gb5" runat="server" /><asp:ListBox ID="gb6" runat="server" /><asp:ListBox ID="gb7" runat="server" /><asp:ListBox ID="gb8" runat="server" />
    </form>
</body>
</html>
