<%@ Page Title="Entrar" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="PortalTransparencia.Account.Login" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Entrar</h2>
    <asp:HyperLink ID="RegisterHyperLink" runat="server" EnableViewState="false">Cadastre-se</asp:HyperLink>
    <asp:Login ID="LoginUser" runat="server" EnableViewState="false" RenderOuterTable="false" FailureText="Login ou senha inválidos." />
</asp:Content>
