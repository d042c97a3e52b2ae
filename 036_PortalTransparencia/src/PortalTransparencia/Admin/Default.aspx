<%@ Page Title="Administração" Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="PortalTransparencia.Admin.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:MultiView ID="mltCadatro" runat="server" ActiveViewIndex="0">
        <asp:View ID="viewGrid" runat="server">
            Login <dx:ASPxTextBox ID="txtLogin" runat="server" />
            <asp:RequiredFieldValidator ID="regLogin" runat="server" ControlToValidate="txtLogin" ErrorMessage="*" EnableClientScript="false" />
            Senha <dx:ASPxTextBox ID="txtSenha" runat="server" Password="true" />
            <asp:RequiredFieldValidator ID="regSenha" runat="server" ControlToValidate="txtSenha" ErrorMessage="*" EnableClientScript="false" />
            <asp:Button ID="Button3" runat="server" Text="Entrar" OnClick="btnEnviar_OnClick" />
            <asp:Label ID="lblMsg" runat="server" Visible="false" />
        </asp:View>
        <asp:View ID="viewCadastro" runat="server" />
    </asp:MultiView>
</asp:Content>
