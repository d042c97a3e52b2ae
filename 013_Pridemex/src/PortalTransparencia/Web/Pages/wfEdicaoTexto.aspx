<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfEdicaoTexto.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfEdicaoTexto" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppContrato" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnCadastro" runat="server" HeaderText="Edição de Textos" Width="100%">
                Apresentação:
                <nf:Memo ID="memApresentacao" runat="server" Width="100%" />
                <nf:Button ID="btnPadraoApresentacao" runat="server" Text="Texto padrão" OnClick="btnPadraoApresentacao_Click" />
                <br />
                Legislação:
                <nf:Memo ID="memLegislacao" runat="server" Width="100%" />
                <nf:Button ID="btnPadraoLegislacao" runat="server" Text="Texto padrão" OnClick="btnPadraoLegislacao_Click" />
                <br />
                <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
            </dx:ASPxRoundPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
