<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfLegislacao.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfLegislacao" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppContrato" runat="server">
        <ContentTemplate>
            <h2>Legislação</h2>
            <div><%= ComplementoPagina %></div>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
