<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfUploadArquivo.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfUploadArquivo" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppArquivo" runat="server">
        <Triggers>
            <asp:PostBackTrigger ControlID="btnUpload" />
        </Triggers>
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnCadastro" runat="server" HeaderText="Envio de Arquivo" Width="100%">
                Tela:
                <nf:ComboBox ID="cbxTela" runat="server" ValueField="Key" TextField="Text" AutoPostBack="true" OnDataSearch="cbxTela_DataSearch" OnValueChanged="cbxTela_ValueChanged" />
                Tipo de Arquivo:
                <nf:ComboBox ID="cbxTipoArquivo" runat="server" ValueField="Id" TextField="DesTipoArquivo" AutoPostBack="true" OnDataSearch="cbxTipoArquivo_DataSearch" OnValueChanged="cbxTipoArquivo_ValueChanged" />
                Arquivo:
                <nf:ComboBox ID="cbxArquivo" runat="server" ValueField="Id" TextField="DesArquivo" AutoPostBack="true" OnDataSearch="cbxArquivo_DataSearch" OnValueChanged="cbxArquivo_ValueChanged" />
                <dx:ASPxUploadControl ID="upcArquivo" runat="server" OnFileUploadComplete="upcArquivo_FileUploadComplete" />
                <nf:Button ID="btnUpload" runat="server" Text="Enviar" />
            </dx:ASPxRoundPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uppGridArquivo" runat="server" OnLoad="uppGridArquivo_Load">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnGrid" runat="server" HeaderText="Arquivos enviados" Width="100%">
                <nf:GridView ID="grvArquivo" runat="server" KeyFieldName="Id" Width="100%" OnDataSearch="grvArquivo_DataSearch" OnDataCommand="grvArquivo_DataCommand">
                    <Columns>
                        <nf:GridCommandCustomColumn ButtonId="DOWNLOAD" ImageUrl="~/UI/img/ico-download.png" ImageToolTip="Download" />
                        <nf:GridCommandCustomColumn ButtonId="EXCLUIR" ImageUrl="~/UI/img/ico-delete.png" ImageToolTip="Excluir" />
                        <nf:GridDataTextColumn FieldName="NomArquivoItem" Caption="Arquivo" />
                    </Columns>
                </nf:GridView>
            </dx:ASPxRoundPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <nf:LoadingProgress ID="ldpLoading" runat="server" />
</asp:Content>
