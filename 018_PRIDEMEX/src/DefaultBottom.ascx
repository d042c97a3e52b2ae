<%@ Control Language="C#" Inherits="MasterPages_DefaultBottom" %>
<%@ Register TagPrefix="rh" TagName="TopMenu" Src="~/MasterPages/DefaultTopMenu.ascx" %>
<div><rh:TopMenu ID="menub" runat="server" /></div>
