<%@ Page Language="C#" MasterPageFile="~/MasterPages/DefaultLogedContent.Master" Inherits="PrincipalHollerith" %>
<%@ Register TagPrefix="dx" Namespace="DevExpress.Web.ASPxLoadingPanel" Assembly="DevExpress.Web" %>
<asp:Content ContentPlaceHolderID="ConteudoCorpo" runat="server">
    <div>Competência <asp:DropDownList ID="drpComp" runat="server" />
        <asp:ImageButton ID="btnGerar" runat="server" OnClick="btnGerar_Click" AlternateText="Gerar holerite" /></div>
    <div id="dvMensagem" runat="server"></div>
    <dx:ASPxLoadingPanel ID="LoadingPanel" runat="server" ClientInstanceName="LoadingPanel" Text="Carregando…" />
</asp:Content>
