<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="wucMessageDialog.ascx.cs" Inherits="Pridemex.Framework.Controls.wucMessageDialog" %>
<dx:ASPxPopupControl ID="PopupControlMessageDialog" runat="server" ClientInstanceName="PopupControlMessageDialog" Modal="true">
    <asp:Image ID="imgPopup" runat="server" />
    <asp:Label ID="lblMsg" runat="server" />
    <asp:DataGrid ID="dtgMensagem" runat="server" ShowHeader="false" />
    <asp:HiddenField ID="hdMensagem" runat="server" />
    <div id="divOK" runat="server">
        <dx:ASPxButton ID="btnOK" runat="server" Text="OK" AutoPostBack="false" />
    </div>
    <div id="divConfirmacao" runat="server" visible="false">
        <dx:ASPxButton ID="btnSim" runat="server" Text="Sim" AutoPostBack="false" />
        <dx:ASPxButton ID="btnNao" runat="server" Text="Não" AutoPostBack="false" />
    </div>
    <div id="divConfirmacaoDelegate" runat="server" visible="false">
        <dx:ASPxButton ID="btnSimDelegate" runat="server" Text="Sim" OnClick="btnSimDelegate_Click" />
        <dx:ASPxButton ID="btnNaoDelegate" runat="server" Text="Não" OnClick="btnNaoDelegate_Click" />
    </div>
</dx:ASPxPopupControl>
