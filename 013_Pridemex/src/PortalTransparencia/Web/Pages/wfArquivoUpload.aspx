<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfArquivoUpload.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfArquivoUpload" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppCadastroArquivo" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Estrutura" Width="100%">
                <nf:ComboBox ID="cbxTela" runat="server" ValueField="Key" TextField="Text" AutoPostBack="true" OnDataSearch="cbxTela_DataSearch" OnValueChanged="cbxTela_ValueChanged" />
                <nf:TreeList ID="tltTeste" runat="server" DataSourceID="customDataSource" KeyFieldName="Id" ParentFieldName="IdPai" Width="100%" OnDataIniting="tltTeste_DataIniting" OnDataRowCreated="tltTeste_DataRowCreated">
                    <Columns>
                        <nf:TreeDataColumn FieldName="Nome" Caption="Nome">
                            <DataCellTemplate><asp:Button ID="btnSelecionar" runat="server" Text="Selecionar" Enabled='<%# !(bool)Eval("IsSelecionado") %>' CommandArgument='<%# Eval("Id") %>' OnCommand="btnSelecionar_Command" /><asp:Label ID="lblNome" runat="server" Text='<%# Eval("Nome") %>' /></DataCellTemplate>
                        </nf:TreeDataColumn>
                    </Columns>
                </nf:TreeList>
            </dx:ASPxRoundPanel>
            <asp:UpdatePanel ID="uppGridArquivo" runat="server">
                <ContentTemplate>
                    <dx:ASPxRoundPanel ID="ASPxRoundPanel3" runat="server" HeaderText="Arquivos" Width="100%">
                        <nf:Button ID="btnPesquisar" runat="server" Text="Selecionar arquivo" OnClick="btnPesquisar_Click" />
                        <nf:QuickUpload ID="uplArquivo" runat="server" OnUploadComplete="uplArquivo_UploadComplete" OnUploadCompleted="uplArquivo_UploadCompleted" />
                        Arquivo:
                        <nf:TextBox ID="txtArquivo" runat="server" Width="300px" />
                        Resumo:
                        <nf:Memo ID="txtResumo" runat="server" Width="100%" />
                        <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
                        <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" OnClick="btnCancelar_Click" />
                        <nf:GridView ID="gvwArquivo" runat="server" KeyFieldName="Id" Width="100%" OnDataSearch="gvwArquivo_DataSearch" OnDataCommand="gvwArquivo_DataCommand">
                            <Columns>
                                <nf:GridCommandCustomColumn ButtonId="EDITAR" ImageUrl="~/UI/img/ico-edit.png" ImageToolTip="Editar" />
                                <nf:GridCommandCustomColumn ButtonId="EXCLUIR" ImageUrl="~/UI/img/ico-delete.png" ImageToolTip="Excluir" />
                                <nf:GridDataTextColumn FieldName="Nome" Caption="Arquivo" />
                                <nf:GridDataTextColumn FieldName="Resumo" Caption="Resumo" />
                            </Columns>
                        </nf:GridView>
                    </dx:ASPxRoundPanel>
                </ContentTemplate>
            </asp:UpdatePanel>
            <nf:CustomObjectDataSource ID="customDataSource" runat="server" DataObjectTypeName="Pridemex.PortalTransparencia.Entities.PTArquivo" OnDataSearch="customDataSource_DataSearch" />
            <nf:LoadingProgress ID="LoadingProgress1" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
