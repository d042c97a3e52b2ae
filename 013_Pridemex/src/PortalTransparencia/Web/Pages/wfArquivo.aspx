<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfArquivo.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfArquivo" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppArquivo" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Arquivo" Width="100%">
                Tela:
                <nf:ComboBox ID="cbxTela" runat="server" ValueField="Key" TextField="Text" AutoPostBack="true" OnDataSearch="cbxTela_DataSearch" OnValueChanged="cbxTela_ValueChanged" />
                Tipo de Arquivo:
                <nf:ComboBox ID="cbxTipoArquivo" runat="server" ValueField="Id" TextField="DesTipoArquivo" AutoPostBack="true" OnDataSearch="cbxTipoArquivo_DataSearch" OnValueChanged="cbxTipoArquivo_ValueChanged" />
                Descrição:
                <nf:TextBox ID="txtArquivo" runat="server" Width="300px" />
                <nf:Button ID="btnSalvarArquivo" runat="server" Text="Salvar" OnClick="btnSalvarArquivo_Click" />
            </dx:ASPxRoundPanel>
            <dx:ASPxRoundPanel ID="rpnGridArquivo" runat="server" HeaderText="Arquivos" Width="100%">
                <nf:GridView ID="grvArquivo" runat="server" KeyFieldName="Id" Width="100%" OnDataSearch="grvArquivo_DataSearch" OnDataSelecting="grvArquivo_DataSelecting" OnDataDeleting="grvArquivo_DataDeleting" OnDataCommand="grvArquivo_DataCommand" OnDataCellCreated="grvArquivo_DataCellCreated">
                    <Columns>
                        <nf:GridCommandSelectEditColumn />
                        <nf:GridCommandDeleteColumn />
                        <nf:GridCommandCustomColumn ButtonId="EXIBICAO" ImageUrl="~/UI/img/ico-exibicao.png" ImageToolTip="Exibir / ocultar" />
                        <nf:GridDataTextColumn FieldName="DesArquivo" Caption="Descrição" />
                        <nf:GridDataCheckColumn Name="Status" FieldName="IsExibir" Caption="Exibir" />
                    </Columns>
                </nf:GridView>
            </dx:ASPxRoundPanel>
            <nf:LoadingProgress ID="ldpLoading" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
