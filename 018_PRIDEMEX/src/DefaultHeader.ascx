<%@ Control Language="C#" Inherits="MasterPages_DefaultHeader" %>
<%@ Register TagPrefix="rh" TagName="TopMenu" Src="~/MasterPages/DefaultTopMenu.ascx" %>
<div>
    <asp:Label ID="lblVersao" runat="server" />
    <asp:LoginStatus ID="lgnRH" runat="server" LogoutText="Sair" LogoutAction="Redirect" LogoutPageUrl="~/Default.aspx" />
    <rh:TopMenu ID="menua" runat="server" />
</div>
