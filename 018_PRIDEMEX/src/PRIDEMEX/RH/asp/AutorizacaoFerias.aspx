<%@ Page Language="C#" MasterPageFile="~/MasterPages/DefaultLogedContent.Master" Inherits="PRIDEMEX.RH.asp.AutorizacaoFerias" %>
<%@ Register TagPrefix="dx" Namespace="DevExpress.Web.ASPxPopupControl" Assembly="DevExpress.Web" %>
<asp:Content ContentPlaceHolderID="ConteudoCorpo" runat="server">
    <asp:GridView ID="gwFerias" runat="server" AutoGenerateColumns="false" OnRowCreated="gwFerias_RowCreated" OnRowCommand="gwFerias_RowCommand">
        <Columns>
            <asp:BoundField DataField="pnm_funcionario" HeaderText="Funcionário" />
            <asp:BoundField DataField="pdt_PeriodoSolicitadoDe" HeaderText="De" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:BoundField DataField="pdt_PeriodoSolicitadoAte" HeaderText="Até" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:TemplateField HeaderText="Autorizar">
                <ItemTemplate><asp:ImageButton ID="btAutorizar" runat="server" CommandName="Autorizar" CommandArgument='<%# Eval("pid_SolicitacaoFerias") %>' AlternateText="Autorizar" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Reprovar" />
        </Columns>
    </asp:GridView>
    <asp:HiddenField ID="hdIdAutorizacaoFerias" runat="server" />
    <dx:ASPxPopupControl ID="ASPxPopupControl2" runat="server" ClientInstanceName="ASPxPopupControl2" HeaderText="Reprovar férias" Modal="true">
        <div>Motivo <asp:TextBox ID="txtMotivoReprovação" runat="server" /></div>
        <asp:Button ID="btnConfirmar" runat="server" OnClick="btnConfirmar_Click" Text="Confirmar" />
    </dx:ASPxPopupControl>
</asp:Content>
