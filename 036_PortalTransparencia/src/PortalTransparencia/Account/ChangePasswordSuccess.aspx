<%@ Page Title="Alterar senha" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="ChangePasswordSuccess.aspx.cs" Inherits="PortalTransparencia.Account.ChangePasswordSuccess" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Alterar senha</h2>
    <p>Sua senha foi alterada.</p>
</asp:Content>
