<%@ Page Title="Sobre" Language="C#" MasterPageFile="~/Site2.Master" AutoEventWireup="true" CodeBehind="About.aspx.cs" Inherits="PortalTransparencia.About" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <dx:ASPxGridView ID="gvPrincipal" runat="server" AutoGenerateColumns="true" />
</asp:Content>
