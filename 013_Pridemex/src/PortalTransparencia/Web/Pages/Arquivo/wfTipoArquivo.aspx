<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfTipoArquivo.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.Arquivo.wfTipoArquivo" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppTipoArquivo" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnCadastro" runat="server" HeaderText="Tipo de Arquivo" Width="100%">
                Tela:
                <nf:ComboBox ID="cbxTela" runat="server" ValueField="Key" TextField="Text" OnDataSearch="cbxTela_DataSearch" />
                Tipo:
                <nf:TextBox ID="txtTipoArquivo" runat="server" Width="300px" />
                <nf:Button ID="btnSalvarTipoArquivo" runat="server" Text="Salvar" OnClick="btnSalvarTipoArquivo_Click" />
            </dx:ASPxRoundPanel>
            <dx:ASPxRoundPanel ID="rpnGridTipoArquivo" runat="server" HeaderText="Tipos de Arquivo" Width="100%">
                <nf:GridView ID="grvTipoArquivo" runat="server" KeyFieldName="Id" Width="100%" OnDataSearch="grvTipoArquivo_DataSearch" OnDataSelecting="grvTipoArquivo_DataSelecting" OnDataDeleting="grvTipoArquivo_DataDeleting">
                    <Columns>
                        <nf:GridCommandSelectEditColumn />
                        <nf:GridCommandDeleteColumn />
                        <nf:GridDataTextColumn FieldName="DesTipoArquivo" Caption="Tipo de Arquivo" />
                    </Columns>
                </nf:GridView>
            </dx:ASPxRoundPanel>
            <nf:LoadingProgress ID="ldpLoading" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
