<%@ Page Title="Usuários" Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeBehind="Usuario.aspx.cs" Inherits="PortalTransparencia.Admin.Usuario" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:MultiView ID="mltCadatro" runat="server" ActiveViewIndex="0">
        <asp:View ID="viewGrid" runat="server">
            <h2>Usuários</h2>
            <asp:Label ID="tst" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="Novo" OnClick="btnNovo_OnClick" CausesValidation="false" />
            <asp:Button ID="Button3" runat="server" Text="Voltar" OnClick="btnVoltar_OnClick" CausesValidation="false" />
            <asp:GridView ID="gridView" runat="server" AutoGenerateColumns="false" DataKeyNames="id_Usuario" AllowPaging="true" PageSize="20"
                OnRowCommand="gridView_RowCommand" OnPageIndexChanging="gridView_PageIndexChanging">
                <Columns>
                    <asp:ButtonField CommandName="Editar" Text="Editar" />
                    <asp:ButtonField CommandName="Excluir" Text="Excluir" />
                    <asp:BoundField DataField="id_Usuario" HeaderText="Código" HtmlEncode="false" />
                    <asp:BoundField DataField="nm_Usuario" HeaderText="Login" HtmlEncode="false" />
                </Columns>
            </asp:GridView>
        </asp:View>
        <asp:View ID="viewCadastro" runat="server" />
    </asp:MultiView>
</asp:Content>
