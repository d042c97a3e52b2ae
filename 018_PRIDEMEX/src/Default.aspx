<%@ Page Language="C#" MasterPageFile="~/MasterPages/DefaultContent.Master" Inherits="Default" %>
<%@ Register TagPrefix="ih" Namespace="ImageHandler" Assembly="ImageHandler" %>
<asp:Content ContentPlaceHolderID="ConteudoSideBar" runat="server">
    <asp:Login ID="Login1" runat="server" OnAuthenticate="Login1_Authenticate">
        <LayoutTemplate>
            <div>Login <asp:TextBox ID="UserName" runat="server" /></div>
            <div>Senha <asp:TextBox ID="Password" runat="server" TextMode="Password" /></div>
            <div><ih:wccIVal ID="wcValidation" runat="server" AlternateText="Texto da imagem" /></div>
            <div>Texto da imagem <asp:TextBox ID="txtImagem" runat="server" /></div>
            <asp:ImageButton ID="LoginButton" runat="server" CommandName="Login" OnClick="LoginButton_Click" AlternateText="Entrar" />
            <div><asp:Literal ID="FailureText" runat="server" /></div>
            <a href="asp/EsqueceuaSenha.aspx">Esqueceu a senha?</a>
        </LayoutTemplate>
    </asp:Login>
</asp:Content>
<asp:Content ContentPlaceHolderID="ConteudoCorpo" runat="server">
    <p><asp:Label ID="Desc_BemVindo" runat="server" /></p>
    <asp:Panel ID="uppAlterarSenha" runat="server">
        <div>Nova senha do administrador <asp:TextBox ID="txtSenha" runat="server" TextMode="Password" /></div>
        <div>Confirme a senha <asp:TextBox ID="txtConfirmaSenha" runat="server" TextMode="Password" /></div>
        <asp:ImageButton ID="btnGravar" runat="server" OnClick="btnGravar_Click" AlternateText="Gravar" />
        <asp:Label ID="lblMsgErro" runat="server" />
    </asp:Panel>
</asp:Content>
