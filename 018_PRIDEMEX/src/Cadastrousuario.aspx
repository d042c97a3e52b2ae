<%@ Page Language="C#" MasterPageFile="~/MasterPages/DefaultLogedContent.Master" Inherits="Cadastro_cadastrousuario" %>
<asp:Content ContentPlaceHolderID="ConteudoCorpo" runat="server">
    <asp:Label ID="lblMsgErro" runat="server" />
    <asp:Label ID="lblMsgSucesso" runat="server" />
    <table id="tbComboUsuarios" runat="server">
        <tr><td>Usuário <asp:DropDownList ID="drpUsuarios" runat="server" />
            <asp:ImageButton ID="btnOK" runat="server" OnClick="btnOK_Click" AlternateText="Selecionar" /></td></tr>
    </table>
    <table id="tbEdicaoUsuario" runat="server">
        <tr><td>Código</td><td><asp:TextBox ID="txtCodigo" runat="server" /></td></tr>
        <tr><td>Nome</td><td><asp:TextBox ID="txtNome" runat="server" /></td></tr>
        <tr><td>Login</td><td><asp:TextBox ID="txtLogin" runat="server" /></td></tr>
        <tr><td>Data de nascimento</td><td><asp:TextBox ID="txtDtNasc" runat="server" /></td></tr>
        <tr><td>CPF</td><td><asp:TextBox ID="txtCPF" runat="server" /></td></tr>
        <tr><td>E-mail</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
        <tr><td>Senha</td><td><asp:TextBox ID="txtSenha" runat="server" TextMode="Password" /></td></tr>
        <tr><td>Confirme a senha</td><td><asp:TextBox ID="txtConfirmaSenha" runat="server" TextMode="Password" />
            <asp:CompareValidator ID="cvConfirmaSenha" runat="server" ControlToValidate="txtSenha" ControlToCompare="txtConfirmaSenha" Text=" * A confirmação não confere com a senha informada." /></td></tr>
        <tr><td colspan="2"><asp:ImageButton ID="btnSalvar" runat="server" OnClick="btnSalvar_Click" AlternateText="Salvar" />
            <asp:ImageButton ID="btnDelete" runat="server" OnClick="btnDelete_Click" AlternateText="Excluir" /></td></tr>
    </table>
    <asp:Panel ID="pnlToken" runat="server">
        <asp:Button ID="btnToken" runat="server" OnClick="btnToken_Click" Text="Gerar token" />
        <asp:TextBox ID="txtToken" runat="server" />
    </asp:Panel>
</asp:Content>
