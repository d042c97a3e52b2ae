<%@ Page Title="Receitas" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="resultadoReceita.aspx.cs" Inherits="PortalTransparencia.resultadoReceita" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <dx:ASPxGridView ID="gvPrincipal" runat="server" AutoGenerateColumns="false" OnCustomUnboundColumnData="grid_CustomUnboundColumnData">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="CD_RECEITA" Caption="Receita" />
            <dx:GridViewDataTextColumn FieldName="DS_RECEITA" Caption="Descrição" />
            <dx:GridViewDataTextColumn FieldName="VL_NO_MES" Caption="Arrecadado" />
            <dx:GridViewDataTextColumn FieldName="VL_CANCELADA" Caption="Cancelado" />
            <dx:GridViewDataTextColumn FieldName="Total" Caption="Total" UnboundType="Decimal" />
        </Columns>
    </dx:ASPxGridView>
    <asp:Label ID="lblMsg" runat="server" Visible="false" />
    <asp:Button ID="btnEnviar" runat="server" Text="Voltar" OnClick="btnVoltar_Onclick" />
</asp:Content>
