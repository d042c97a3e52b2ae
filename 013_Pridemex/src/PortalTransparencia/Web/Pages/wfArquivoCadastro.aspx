<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfArquivoCadastro.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfArquivoCadastro" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppCadastroArquivo" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Tela" Width="100%">
                <nf:ComboBox ID="cbxTela" runat="server" ValueField="Key" TextField="Text" AutoPostBack="true" OnDataSearch="cbxTela_DataSearch" OnValueChanged="cbxTela_ValueChanged" />
            </dx:ASPxRoundPanel>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel2" runat="server" HeaderText="Estrutura" Width="100%">
                <nf:TreeList ID="tltArquivo" runat="server" DataSourceID="customDataSource" KeyFieldName="Id" ParentFieldName="IdPai" Width="100%" OnDataIniting="tltArquivo_DataIniting" OnDataRowCreated="tltArquivo_DataRowCreated">
                    <Columns>
                        <nf:TreeCommandNewLineColumn />
                        <nf:TreeCommandEditColumn />
                        <nf:TreeCommandDeleteColumn />
                        <nf:TreeDataTextColumn FieldName="Nome" Caption="Nome" />
                    </Columns>
                </nf:TreeList>
                <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
                <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" OnClick="btnCancelar_Click" />
            </dx:ASPxRoundPanel>
            <nf:CustomObjectDataSource ID="customDataSource" runat="server" DataObjectTypeName="Pridemex.PortalTransparencia.Entities.PTArquivo" OnDataSearch="customDataSource_DataSearch" />
            <nf:LoadingProgress ID="LoadingProgress" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
