<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfArquivoTransferencia.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfArquivoTransferencia" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppCadastroArquivo" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Tela" Width="100%">
                <nf:ComboBox ID="cbxTela" runat="server" ValueField="Key" TextField="Text" AutoPostBack="true" OnDataSearch="cbxTela_DataSearch" OnValueChanged="cbxTela_ValueChanged" />
            </dx:ASPxRoundPanel>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel2" runat="server" HeaderText="Origem" Width="100%">
                <nf:TreeList ID="tltOrigem" runat="server" DataSourceID="customDataSourceOrigem" KeyFieldName="Id" ParentFieldName="IdPai" Width="100%" SettingsSelection-Enabled="true" OnDataIniting="tltOrigem_DataIniting" OnDataBound="tltOrigem_DataBound">
                    <Columns>
                        <nf:TreeDataTextColumn FieldName="Nome" Caption="Nome" />
                    </Columns>
                </nf:TreeList>
            </dx:ASPxRoundPanel>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel3" runat="server" HeaderText="Destino" Width="100%">
                <nf:TreeList ID="tltDestino" runat="server" DataSourceID="customDataSourceDestino" KeyFieldName="Id" ParentFieldName="IdPai" Width="100%" OnDataBound="tltDestino_DataBound" OnDataRowCreated="tltDestino_DataRowCreated">
                    <Columns>
                        <nf:TreeDataColumn FieldName="Nome" Caption="Nome">
                            <DataCellTemplate><asp:Button ID="btnSelecionar" runat="server" Text="Selecionar" Enabled='<%# !(bool)Eval("IsSelecionado") %>' CommandArgument='<%# Eval("Id") %>' OnCommand="btnSelecionar_Command" /><asp:Label ID="lblNome" runat="server" Text='<%# Eval("Nome") %>' /></DataCellTemplate>
                        </nf:TreeDataColumn>
                    </Columns>
                </nf:TreeList>
            </dx:ASPxRoundPanel>
            <nf:Button ID="btnSalvar" runat="server" Text="Transferir" OnClick="btnSalvar_Click" />
            <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" OnClick="btnCancelar_Click" />
            <nf:CustomObjectDataSource ID="customDataSourceOrigem" runat="server" DataObjectTypeName="Pridemex.PortalTransparencia.Entities.PTArquivo" OnDataSearch="customDataSourceOrigem_DataSearch" />
            <nf:CustomObjectDataSource ID="customDataSourceDestino" runat="server" DataObjectTypeName="Pridemex.PortalTransparencia.Entities.PTArquivo" OnDataSearch="customDataSourceDestino_DataSearch" />
            <nf:LoadingProgress ID="LoadingProgress" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
