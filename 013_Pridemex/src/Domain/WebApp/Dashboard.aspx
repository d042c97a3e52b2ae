<%@ Page Title="Portal da Transparência" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="Dashboard.aspx.cs" Inherits="Pridemex.Domain.WebApp.Dashboard" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <h2>Consultas</h2>
    <ul>
        <% if (Telas != null) foreach (var tela in Telas) { %>
        <li><a href="<%= string.IsNullOrEmpty(tela.Caminho) ? "#" : ResolveUrl(tela.Caminho) %>"><%= Server.HtmlEncode(tela.Titulo ?? tela.Nome) %></a></li>
        <% } %>
    </ul>
</asp:Content>
