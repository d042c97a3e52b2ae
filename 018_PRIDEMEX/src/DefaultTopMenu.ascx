<%@ Control Language="C#" Inherits="MasterPages_DefaultTopMenu" %>
<asp:SiteMapDataSource ID="SiteMapDataSource1" runat="server" />
<asp:Menu ID="menu" runat="server" DataSourceID="SiteMapDataSource1" Orientation="Horizontal" />
