<%@ Page Language="C#" MasterPageFile="~/MasterPages/DefaultContent.Master" Inherits="EsqueceuaSenha" %>
<asp:Content ContentPlaceHolderID="ConteudoCorpo" runat="server">
    <table id="tbl1" runat="server">
        <tr><td>Login <asp:TextBox ID="txtLogin" runat="server" /></td>
            <td><asp:ImageButton ID="btnSalvar" runat="server" OnClick="btnSalvar_Click" AlternateText="Enviar senha por e-mail" /></td></tr>
    </table>
    <div id="dvMensagem" runat="server"></div>
    <div>Login <asp:TextBox ID="txtLoginToken" runat="server" /> Token <asp:TextBox ID="txtToken" runat="server" />
        <asp:ImageButton ID="btnValidarToken" runat="server" OnClick="btnValidarToken_Click" AlternateText="Entrar com o token" /></div>
</asp:Content>
