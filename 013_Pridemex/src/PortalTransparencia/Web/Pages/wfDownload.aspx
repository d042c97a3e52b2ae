<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="wfDownload.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfDownload" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Download</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
    </form>
</body>
</html>
