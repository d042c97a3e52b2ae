<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfOutrasInformacoes.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfOutrasInformacoes" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppOutrasInformacoes" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnGrid" runat="server" HeaderText="Outras Informações" Width="100%">
                <nf:GridView ID="grvOutrasInformacoes" runat="server" KeyFieldName="Id" Width="100%" OnDataSearch="grvOutrasInformacoes_DataSearch" OnDataCommand="grvOutrasInformacoes_DataCommand" OnLoad="grvOutrasInformacoes_Load">
                    <Columns>
                        <nf:GridCommandCustomColumn ButtonId="DOWNLOAD" ImageUrl="~/UI/img/ico-download.png" ImageToolTip="Download" />
                        <nf:GridDataTextColumn FieldName="DesTipoArquivo" Caption="Tipo" GroupIndex="0" />
                        <nf:GridDataTextColumn FieldName="DesArquivo" Caption="Documento" Settings-SortMode="Custom" />
                        <nf:GridDataTextColumn FieldName="NomArquivoItem" Caption="Arquivo" />
                    </Columns>
                </nf:GridView>
            </dx:ASPxRoundPanel>
            <nf:LoadingProgress ID="ldpLoading" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
