<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ucMenu.ascx.cs" Inherits="Pridemex.Domain.WebApp.Controls.ucMenu" %>
<asp:UpdatePanel ID="uppMenu" runat="server">
    <ContentTemplate>
        <dx:ASPxMenu ID="menu" runat="server" OnDataBinding="menu_DataBinding" />
    </ContentTemplate>
</asp:UpdatePanel>
