<%@ Page Title="Tipos de documento" Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeBehind="TipoDocumento.aspx.cs" Inherits="PortalTransparencia.Admin.TipoDocumento" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:MultiView ID="mltCadatro" runat="server" ActiveViewIndex="0">
        <asp:View ID="viewGrid" runat="server">
            <h2>Tipos de documento</h2>
            <asp:Button ID="Button1" runat="server" Text="Novo" OnClick="btnNovo_OnClick" CausesValidation="false" />
            <asp:Button ID="Button3" runat="server" Text="Voltar" OnClick="btnVoltar_OnClick" CausesValidation="false" />
            <asp:GridView ID="gridView" runat="server" AutoGenerateColumns="false" DataKeyNames="id_DocumentoTipo" AllowPaging="true" PageSize="20"
                OnRowCommand="gridView_RowCommand" OnPageIndexChanging="gridView_PageIndexChanging">
                <Columns>
                    <asp:ButtonField CommandName="Editar" Text="Editar" />
                    <asp:ButtonField CommandName="Excluir" Text="Excluir" />
                    <asp:BoundField DataField="id_DocumentoTipo" HeaderText="Código" HtmlEncode="false" />
                    <asp:BoundField DataField="ds_DocumentoTipo" HeaderText="Tipo" HtmlEncode="false" />
                </Columns>
            </asp:GridView>
            <asp:Label ID="lbl" runat="server" Visible="false" />
        </asp:View>
        <asp:View ID="viewCadastro" runat="server" />
    </asp:MultiView>
</asp:Content>
