<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfPesquisa.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfPesquisa" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppPesquisa" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel2" runat="server" HeaderText="Resultado da Pesquisa" Width="100%">
                <ul>
                <% if (Arquivo != null) foreach (var item in Arquivo) { %>
                    <li><a href="<%: item.URL %>"><%: item.Descricao %></a></li>
                <% } %>
                </ul>
            </dx:ASPxRoundPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
