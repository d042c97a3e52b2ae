<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfDespesaFolhaPagamento.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfDespesaFolhaPagamento" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppDespesaFolhaPagamento" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnGrid" runat="server" HeaderText="Despesas com Folha de Pagamento" Width="100%">
                <nf:GridView ID="grvDespesaFolhaPagamento" runat="server" KeyFieldName="Id" Width="100%" OnDataSearch="grvDespesaFolhaPagamento_DataSearch" OnDataCommand="grvDespesaFolhaPagamento_DataCommand" OnLoad="grvDespesaFolhaPagamento_Load">
                    <Columns>
                        <nf:GridCommandCustomColumn ButtonId="DOWNLOAD" ImageUrl="~/UI/img/ico-download.png" ImageToolTip="Download" />
                        <nf:GridDataTextColumn FieldName="DesTipoArquivo" Caption="Tipo" GroupIndex="0" Settings-SortMode="Custom" />
                        <nf:GridDataTextColumn FieldName="DesArquivo" Caption="Documento" Settings-SortMode="Custom" />
                        <nf:GridDataTextColumn FieldName="NomArquivoItem" Caption="Arquivo" />
                    </Columns>
                </nf:GridView>
            </dx:ASPxRoundPanel>
            <nf:LoadingProgress ID="ldpLoading" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
