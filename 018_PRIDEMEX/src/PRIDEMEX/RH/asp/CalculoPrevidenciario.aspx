<%@ Page Language="C#" MasterPageFile="~/MasterPages/DefaultLogedContent.Master" Inherits="PRIDEMEX.RH.asp.CalculoPrevidenciario" %>
<asp:Content ContentPlaceHolderID="ConteudoCorpo" runat="server">
    <asp:ImageButton ID="btnGerar" runat="server" OnClick="btnGerar_Click" AlternateText="Calcular" />
    <div id="dvMensagem" runat="server"></div>
</asp:Content>
