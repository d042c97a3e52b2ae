<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfAuditoria.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfAuditoria" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppAuditoria" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnCadastro" runat="server" HeaderText="Auditoria" Width="100%">
                Usuário:
                <nf:ComboBox ID="cbxUsuario" runat="server" ValueField="Id" TextField="Login" OnDataSearch="cbxUsuario_DataSearch" />
                Período:
                <nf:DateEdit ID="detInicial" runat="server" />
                a
                <nf:DateEdit ID="detFinal" runat="server" />
                <nf:Button ID="btnPesquisar" runat="server" Text="Imprimir" OnClick="btnPesquisar_Click" />
                <nf:Button ID="btnLimpar" runat="server" Text="Limpar" OnClick="btnLimpar_Click" />
            </dx:ASPxRoundPanel>
            <nf:LoadingProgress ID="ldpLoading" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
