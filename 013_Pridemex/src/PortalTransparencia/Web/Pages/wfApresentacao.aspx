<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfApresentacao.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfApresentacao" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppContrato" runat="server">
        <ContentTemplate>
            <h2>Apresentação</h2>
            <div><%= ComplementoPagina %></div>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
