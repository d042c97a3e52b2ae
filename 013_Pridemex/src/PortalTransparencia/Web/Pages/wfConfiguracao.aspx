<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfConfiguracao.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfConfiguracao" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppConfiguracao" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Tipo de Instituição" Width="100%">
                <nf:RadioButtonList ID="rblTipo" runat="server" ValueField="Key" TextField="Text" OnDataSearch="rblTipo_DataSearch" />
                <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
                <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" OnClick="btnCancelar_Click" />
            </dx:ASPxRoundPanel>
            <nf:LoadingProgress ID="LoadingProgress" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
