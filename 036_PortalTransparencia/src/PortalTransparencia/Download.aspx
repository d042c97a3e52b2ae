<%@ Page Title="Documentos" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Download.aspx.cs" Inherits="PortalTransparencia.Download" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <dx:ASPxGridView ID="gvPrincipal" runat="server" AutoGenerateColumns="false">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="nm_Documento" Caption="Documento" />
            <dx:GridViewDataDateColumn FieldName="dt_Documento" Caption="Data" />
            <dx:GridViewDataTextColumn FieldName="im_Documento" Caption="Arquivo">
                <DataItemTemplate>
                    <asp:HyperLink runat="server" NavigateUrl='<%# "~/Admin/PDF/" + DataBinder.Eval(Container, "DataItem.im_Documento") %>' Text='<%# DataBinder.Eval(Container, "DataItem.im_Documento") %>' Target="_blank" />
                </DataItemTemplate>
            </dx:GridViewDataTextColumn>
        </Columns>
    </dx:ASPxGridView>
    <asp:Label ID="lblMsg" runat="server" Visible="false" />
    <asp:Button ID="btnEnviar" runat="server" Text="Voltar" OnClick="btnVoltar_Onclick" />
</asp:Content>
