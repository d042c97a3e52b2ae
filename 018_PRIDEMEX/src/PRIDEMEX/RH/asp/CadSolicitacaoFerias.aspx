<%@ Page Language="C#" MasterPageFile="~/MasterPages/DefaultLogedContent.Master" Inherits="PRIDEMEX.RH.asp.ControleDeFerias" %>
<%@ Register TagPrefix="dx" Namespace="DevExpress.Web.ASPxPopupControl" Assembly="DevExpress.Web" %>
<asp:Content ContentPlaceHolderID="ConteudoCorpo" runat="server">
    <asp:GridView ID="gwFerias" runat="server" AutoGenerateColumns="false" OnRowCreated="gwFerias_RowCreated">
        <Columns>
            <asp:BoundField DataField="pid_RegistroFerias" HeaderText="Registro" />
            <asp:BoundField DataField="pdt_PeriodoDe" HeaderText="Período de" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:BoundField DataField="pdt_PeriodoAte" HeaderText="Período até" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:BoundField DataField="pqtd_MaxDias" HeaderText="Máx. dias" />
            <asp:BoundField DataField="pqtd_DiasConcedidos" HeaderText="Concedidos" />
            <asp:BoundField DataField="pqtd_SaldoDias" HeaderText="Saldo" />
            <asp:BoundField DataField="pqtd_Ausencias" HeaderText="Ausências" />
            <asp:BoundField DataField="situacao" HeaderText="Situação" />
            <asp:TemplateField HeaderText="Agendar" />
        </Columns>
    </asp:GridView>
    <asp:HiddenField ID="hdIdSolicitacaoFerias" runat="server" />
    <asp:HiddenField ID="hdqtdSaldoFerias" runat="server" />
    <dx:ASPxPopupControl ID="ASPxPopupControl2" runat="server" ClientInstanceName="ASPxPopupControl2" HeaderText="Solicitar férias" Modal="true">
        <div>De <asp:TextBox ID="txtPeriodoDe" runat="server" /> até <asp:TextBox ID="txtPeriodoAte" runat="server" /></div>
        <asp:Button ID="btnConfirmar" runat="server" OnClick="btnConfirmar_Click" Text="Confirmar" />
    </dx:ASPxPopupControl>
</asp:Content>
