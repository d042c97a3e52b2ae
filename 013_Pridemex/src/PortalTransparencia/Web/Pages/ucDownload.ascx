<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ucDownload.ascx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.ucDownload" %>
<asp:UpdatePanel ID="uppDownload" runat="server">
    <ContentTemplate>
        <dx:ASPxPopupControl ID="ppcDownload" runat="server" HeaderText="Download" Modal="true" Width="180px">
            <dx:ASPxRoundPanel ID="rpnucDownload" runat="server" HeaderText="Formato" Width="100%">
                <asp:ImageButton ID="btnPdf" runat="server" ImageUrl="~/UI/img/ico-pdf.png" ToolTip="PDF" AlternateText="PDF" OnClick="btnPdf_Click" />
                <asp:ImageButton ID="btnTexto" runat="server" ImageUrl="~/UI/img/ico-texto.png" ToolTip="Texto" AlternateText="Texto" OnClick="btnTexto_Click" />
                <asp:ImageButton ID="btnImagem" runat="server" ImageUrl="~/UI/img/ico-imagem.png" ToolTip="Imagem" AlternateText="Imagem" OnClick="btnImagem_Click" />
                <asp:ImageButton ID="btnCSV" runat="server" ImageUrl="~/UI/img/ico-csv.png" ToolTip="CSV" AlternateText="CSV" OnClick="btnCSV_Click" />
                <asp:ImageButton ID="btnExcel" runat="server" ImageUrl="~/UI/img/ico-excel.png" ToolTip="Excel" AlternateText="Excel" OnClick="btnExcel_Click" />
                <br />
                <a id="lblURI" runat="server" target="_blank"></a>
            </dx:ASPxRoundPanel>
        </dx:ASPxPopupControl>
    </ContentTemplate>
</asp:UpdatePanel>
