<%@ Page Language="C#" MasterPageFile="~/MasterPages/DefaultLogedContent.Master" Inherits="PrincipalRendimentos" %>
<%@ Register TagPrefix="dx" Namespace="DevExpress.Web.ASPxLoadingPanel" Assembly="DevExpress.Web" %>
<asp:Content ContentPlaceHolderID="ConteudoCorpo" runat="server">
    <div>Ano <asp:DropDownList ID="ddlReferencias" runat="server" />
        <asp:ImageButton ID="btnGerar" runat="server" OnClick="btnGerar_Click" AlternateText="Gerar informe" /></div>
    <div id="dvMensagem" runat="server"></div>
    <asp:Label ID="lblMsgSucesso" runat="server" />
    <asp:Label ID="lblMsgErro" runat="server" />
    <dx:ASPxLoadingPanel ID="LoadingPanel" runat="server" ClientInstanceName="LoadingPanel" Text="Carregando…" />
</asp:Content>
