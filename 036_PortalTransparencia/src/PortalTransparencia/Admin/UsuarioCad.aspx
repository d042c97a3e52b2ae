<%@ Page Title="Usuário" Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeBehind="UsuarioCad.aspx.cs" Inherits="PortalTransparencia.Admin.UsuarioCad" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:MultiView ID="mltCadatro" runat="server" ActiveViewIndex="0">
        <asp:View ID="viewGrid" runat="server">
            <h2>Usuário</h2>
            Código <dx:ASPxTextBox ID="txtCodUser" runat="server" ReadOnly="true" />
            Login <dx:ASPxTextBox ID="txtLoginCad" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtLoginCad" ErrorMessage="Informe o login" Text="*" />
            Senha <dx:ASPxTextBox ID="txtSenhaCad" runat="server" Password="true" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSenhaCad" ErrorMessage="Informe a senha" Text="*" />
            <asp:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_OnClick" />
            <asp:Button ID="btnVoltar" runat="server" Text="Voltar" OnClick="btnVoltar_OnClick" CausesValidation="false" />
            <asp:Label ID="lbl" runat="server" Visible="false" Text="* Dados salvos com sucesso!" />
        </asp:View>
        <asp:View ID="viewCadastro" runat="server" />
    </asp:MultiView>
</asp:Content>
