<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfLegislacaoMunicial.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfLegislacaoMunicial" %>
<%@ Register Src="~/Pages/ucDownload.ascx" TagPrefix="uc" TagName="ucDownload" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppCadastroArquivo" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel2" runat="server" HeaderText="Legislação Municipal" Width="100%">
                <nf:TextBox ID="txtPesquisa" runat="server" Width="300px" />
                <nf:Button ID="btnPesquisar" runat="server" Text="Pesquisar" OnClick="btnPesquisar_Click" />
                <nf:TreeList ID="tltArquivos" runat="server" DataSourceID="customDataSource" KeyFieldName="Id" ParentFieldName="IdPai" Width="100%" OnDataRowCreated="tltArquivos_DataRowCreated">
                    <Columns>
                        <nf:TreeDataColumn FieldName="NomeResumo" Caption="Arquivo" PropertiesEdit-EncodeHtml="false">
                            <DataCellTemplate><asp:HyperLink ID="lnkDownload" runat="server" Text="Download" ImageUrl="~/UI/img/ico-download.png" NavigateUrl='<%# "~/Pages/wfDownload.aspx?id=Arq" + Eval("Id") %>' /><asp:Literal ID="ltlNome" runat="server" Text='<%# Eval("NomeResumo") %>' /></DataCellTemplate>
                        </nf:TreeDataColumn>
                    </Columns>
                </nf:TreeList>
            </dx:ASPxRoundPanel>
            <uc:ucDownload ID="ucFormatoDownload" runat="server" OnSucess="ucFormatoDownload_Sucess" />
            <nf:CustomObjectDataSource ID="customDataSource" runat="server" DataObjectTypeName="Pridemex.PortalTransparencia.Entities.PTArquivo" OnDataSearch="customDataSource_DataSearch" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
