<%@ Page Language="C#" MasterPageFile="~/MasterPages/DefaultContent.Master" Inherits="Default2" %>
<asp:Content ContentPlaceHolderID="ConteudoSideBar" runat="server">
    <asp:Login ID="Login1" runat="server" OnAuthenticate="Login1_Authenticate">
        <LayoutTemplate>
            <div>Login <asp:TextBox ID="UserName" runat="server" /></div>
            <div>Senha <asp:TextBox ID="Password" runat="server" TextMode="Password" /></div>
            <asp:ImageButton ID="LoginButton" runat="server" CommandName="Login" OnClick="LoginButton_Click" AlternateText="Entrar" />
            <div><asp:Literal ID="FailureText" runat="server" /></div>
        </LayoutTemplate>
    </asp:Login>
</asp:Content>
<asp:Content ContentPlaceHolderID="ConteudoCorpo" runat="server">
    <p><asp:Label ID="Desc_BemVindo" runat="server" /></p>
</asp:Content>
