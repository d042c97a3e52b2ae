<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfPlanejamento.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfPlanejamento" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppPlanejamento" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Planejamento" Width="100%">
                <nf:GridView ID="grvPlanejamento" runat="server" KeyFieldName="Id" Width="100%" OnDataSearch="grvPlanejamento_DataSearch" OnDataCommand="grvPlanejamento_DataCommand" OnLoad="grvPlanejamento_Load">
                    <Columns>
                        <nf:GridCommandCustomColumn ButtonId="DOWNLOAD" ImageUrl="~/UI/img/ico-download.png" ImageToolTip="Download" />
                        <nf:GridDataTextColumn FieldName="DesTipoArquivo" Caption="Tipo" GroupIndex="0" />
                        <nf:GridDataTextColumn FieldName="DesArquivo" Caption="Documento" Settings-SortMode="Custom" />
                        <nf:GridDataTextColumn FieldName="NomArquivoItem" Caption="Arquivo" />
                    </Columns>
                </nf:GridView>
            </dx:ASPxRoundPanel>
            <nf:LoadingProgress ID="LoadingProgress1" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
