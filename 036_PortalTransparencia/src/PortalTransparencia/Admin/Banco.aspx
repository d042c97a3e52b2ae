<%@ Page Title="Cliente / exercícios" Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeBehind="Banco.aspx.cs" Inherits="PortalTransparencia.Admin.Banco" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:MultiView ID="mltCadatro" runat="server" ActiveViewIndex="0">
        <asp:View ID="viewGrid" runat="server">
            <h2>Cliente / exercícios</h2>
            <asp:Button ID="Button1" runat="server" Text="Novo" OnClick="btnNovo_OnClick" CausesValidation="false" />
            <asp:Button ID="Button3" runat="server" Text="Voltar" OnClick="btnVoltar_OnClick" CausesValidation="false" />
            <asp:GridView ID="gridView" runat="server" AutoGenerateColumns="false" DataKeyNames="id_Banco" AllowPaging="true" PageSize="20"
                OnRowCommand="gridView_RowCommand" OnPageIndexChanging="gridView_PageIndexChanging">
                <Columns>
                    <asp:ButtonField CommandName="Editar" Text="Editar" />
                    <asp:TemplateField />
                    <asp:BoundField DataField="id_Banco" HeaderText="Código" HtmlEncode="false" />
                    <asp:BoundField DataField="nr_AnoInicial" HeaderText="Ano inicial" HtmlEncode="false" />
                    <asp:BoundField DataField="nr_AnoFinal" HeaderText="Ano final" HtmlEncode="false" />
                    <asp:BoundField DataField="nm_Cliente" HeaderText="Cliente" HtmlEncode="false" />
                </Columns>
            </asp:GridView>
            <asp:Label ID="lbl" runat="server" Visible="false" />
        </asp:View>
        <asp:View ID="viewCadastro" runat="server" />
    </asp:MultiView>
</asp:Content>
