<%@ Page Language="C#" MasterPageFile="~/MasterPages/DefaultLogedContent.Master" Inherits="EmConstrucao" %>
<asp:Content ContentPlaceHolderID="ConteudoCorpo" runat="server">
    <p>Página em construção.</p>
</asp:Content>
