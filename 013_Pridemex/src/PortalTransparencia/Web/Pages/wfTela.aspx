<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfTela.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfTela" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppTela" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnGridTela" runat="server" HeaderText="Telas" Width="100%">
                <nf:TreeList ID="trlTela" runat="server" DataSourceID="customObjectDataSource" KeyFieldName="Id" ParentFieldName="IdPai" Width="100%">
                    <Columns>
                        <nf:TreeCommandEditColumn />
                        <nf:TreeDataTextColumn FieldName="Titulo" Caption="Tela" AllowEdit="false" />
                        <nf:TreeDataComboBoxColumn Name="cbxExibicao" FieldName="ExibicaoAtual" Caption="Exibição" ValueType="System.Int32" ValueField="Key" TextField="Text" OnDataSearch="cbxExibicao_DataSearch" />
                    </Columns>
                </nf:TreeList>
                <nf:CustomObjectDataSource ID="customObjectDataSource" runat="server" DataObjectTypeName="Pridemex.Domain.Entities.Tela" OnDataSearch="customObjectDataSource_DataSearch" />
                <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
                <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" OnClick="btnCancelar_Click" />
            </dx:ASPxRoundPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
