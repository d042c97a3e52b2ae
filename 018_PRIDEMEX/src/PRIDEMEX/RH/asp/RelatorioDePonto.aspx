<%@ Page Language="C#" MasterPageFile="~/MasterPages/DefaultLogedContent.Master" Inherits="PRIDEMEX.RH.asp.RelatorioDePonto" %>
<%@ Register TagPrefix="dx" Namespace="DevExpress.Web.ASPxLoadingPanel" Assembly="DevExpress.Web" %>
<asp:Content ContentPlaceHolderID="ConteudoCorpo" runat="server">
    <div>Período de <asp:TextBox ID="txtPeriodoDe" runat="server" /> até <asp:TextBox ID="txtPeriodoAte" runat="server" />
        <asp:ImageButton ID="ImageButton1" runat="server" OnClick="btnGerar_Click" AlternateText="Gerar relatório" /></div>
    <div id="dvMensagem" runat="server"></div>
    <dx:ASPxLoadingPanel ID="LoadingPanel" runat="server" ClientInstanceName="LoadingPanel" Text="Carregando…" />
</asp:Content>
