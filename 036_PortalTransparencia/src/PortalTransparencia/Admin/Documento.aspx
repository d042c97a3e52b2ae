<%@ Page Title="Documentos" Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeBehind="Documento.aspx.cs" Inherits="PortalTransparencia.Admin.Documento" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:MultiView ID="mltCadatro" runat="server" ActiveViewIndex="0">
        <asp:View ID="viewGrid" runat="server">
            <h2>Documentos</h2>
            <asp:Button ID="Button1" runat="server" Text="Novo" OnClick="btnNovo_OnClick" CausesValidation="false" />
            <asp:Button ID="Button3" runat="server" Text="Voltar" OnClick="btnVoltar_OnClick" CausesValidation="false" />
            <asp:GridView ID="gridView" runat="server" AutoGenerateColumns="false" DataKeyNames="id_Documento" AllowPaging="true" PageSize="20"
                OnRowCommand="gridView_RowCommand" OnPageIndexChanging="gridView_PageIndexChanging">
                <Columns>
                    <asp:ButtonField CommandName="Editar" Text="Editar" />
                    <asp:ButtonField CommandName="Excluir" Text="Excluir" />
                    <asp:BoundField DataField="id_Documento" HeaderText="Código" HtmlEncode="false" />
                    <asp:BoundField DataField="id_DocumentoTipo" HeaderText="Código do tipo" HtmlEncode="false" />
                    <asp:BoundField DataField="ds_DocumentoTipo" HeaderText="Tipo" HtmlEncode="false" />
                    <asp:BoundField DataField="nm_Documento" HeaderText="Documento" HtmlEncode="false" />
                    <asp:BoundField DataField="im_Documento" HeaderText="Arquivo" HtmlEncode="false" />
                    <asp:BoundField DataField="dt_Documento" HeaderText="Data" HtmlEncode="false" />
                </Columns>
            </asp:GridView>
        </asp:View>
        <asp:View ID="viewCadastro" runat="server" />
    </asp:MultiView>
</asp:Content>
