<%@ Page Title="Cliente / exercícios" Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeBehind="BancoCad.aspx.cs" Inherits="PortalTransparencia.Admin.BancoCad" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:MultiView ID="mltCadatro" runat="server" ActiveViewIndex="0">
        <asp:View ID="viewGrid" runat="server">
            <h2>Cliente / exercícios</h2>
            Código <dx:ASPxTextBox ID="txtCodigo" runat="server" ReadOnly="true" />
            Ano inicial <dx:ASPxTextBox ID="txtAI" runat="server" />
            Ano final <dx:ASPxTextBox ID="txtAF" runat="server" />
            Cliente <dx:ASPxTextBox ID="txtNomeCliente" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtNomeCliente" ErrorMessage="Informe o cliente" Text="*" />
            <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_OnClick" />
            <asp:Button ID="btnVoltar" runat="server" Text="Voltar" OnClick="btnVoltar_OnClick" CausesValidation="false" />
            <asp:Label ID="lbl" runat="server" Visible="false" Text="* Dados salvos com sucesso!" />
        </asp:View>
        <asp:View ID="viewCadastro" runat="server" />
    </asp:MultiView>
</asp:Content>
