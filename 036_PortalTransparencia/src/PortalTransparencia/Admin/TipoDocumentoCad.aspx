<%@ Page Title="Tipo de documento" Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeBehind="TipoDocumentoCad.aspx.cs" Inherits="PortalTransparencia.Admin.TipoDocumentoCad" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:MultiView ID="mltCadatro" runat="server" ActiveViewIndex="0">
        <asp:View ID="viewGrid" runat="server">
            <h2>Tipo de documento</h2>
            Código <dx:ASPxTextBox ID="txtCodigo" runat="server" ReadOnly="true" />
            Tipo <dx:ASPxTextBox ID="txtTipo" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTipo" ErrorMessage="Informe o tipo" Text="*" />
            <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_OnClick" />
            <asp:Button ID="btnVoltar" runat="server" Text="Voltar" OnClick="btnVoltar_OnClick" CausesValidation="false" />
            <asp:Label ID="lbl" runat="server" Visible="false" Text="* Dados salvos com sucesso!" />
        </asp:View>
        <asp:View ID="viewCadastro" runat="server" />
    </asp:MultiView>
</asp:Content>
