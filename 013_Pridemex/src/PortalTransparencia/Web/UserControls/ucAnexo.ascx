<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ucAnexo.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.UserControls.ucAnexo" %>
<asp:UpdatePanel ID="uppSenha" runat="server">
    <ContentTemplate>
        <nf:Popup ID="popAnexo" runat="server" HeaderText="Anexos" Width="600px">
            <nf:GridView ID="grvAnexo" runat="server" KeyFieldName="Id" Width="100%" OnDataSearch="grvAnexo_DataSearch" OnDataCommand="grvAnexo_DataCommand">
                <Columns>
                    <nf:GridCommandCustomColumn ButtonId="DOWNLOAD" ImageUrl="~/UI/img/ico-download.png" ImageToolTip="Download" />
                    <nf:GridCommandCustomColumn ButtonId="URI" ImageUrl="~/UI/img/ico-link.png" ImageToolTip="Abrir endereço" />
                    <nf:GridDataTextColumn FieldName="Nome" Caption="Nome" />
                    <nf:GridDataTextColumn FieldName="Descricao" Caption="Descrição" />
                    <nf:GridDataDateColumn FieldName="DataPublicacao" Caption="Data de Publicação" />
                </Columns>
            </nf:GridView>
        </nf:Popup>
    </ContentTemplate>
</asp:UpdatePanel>
