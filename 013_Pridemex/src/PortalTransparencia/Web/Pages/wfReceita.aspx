<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfReceita.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfReceita" %>
<%@ Register Src="~/Pages/ucDownload.ascx" TagPrefix="uc" TagName="ucDownload" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppProcedimento" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnCadastro" runat="server" HeaderText="Receitas" Width="100%">
                Exercício:
                <nf:ComboBox ID="cbxExercicio" runat="server" AutoPostBack="true" OnDataSearch="cbxExercicio_DataSearch" OnValueChanged="cbxExercicio_ValueChanged" />
                Período:
                <nf:DateEdit ID="detInicial" runat="server" />
                a
                <nf:DateEdit ID="detFinal" runat="server" />
                Tipo de Receita:
                <nf:ComboBox ID="cbxTipoReceita" runat="server" ValueField="Key" TextField="Text" OnDataSearch="cbxTipoReceita_DataSearch" />
                <nf:CheckBox ID="ckbMovimentacao" runat="server" Text="Somente com movimentação" />
                <asp:Label ID="teste" runat="server" />
                <nf:Button ID="btnPesquisar" runat="server" Text="Pesquisar" OnClick="btnPesquisar_Click" />
                <nf:Button ID="btnLimpar" runat="server" Text="Limpar" OnClick="btnLimpar_Click" />
            </dx:ASPxRoundPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="uppLista" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Resultado" Width="100%">
                <asp:Label ID="lblFiltro" runat="server" />
                <nf:Button ID="btnExportar" runat="server" Text="Exportar" OnClick="btnExportar_Click" />
                <nf:GridView ID="gvwReceita" runat="server" Width="100%" OnDataSearch="gvwReceita_DataSearch">
                    <Columns>
                        <nf:GridDataTextColumn FieldName="Codigo" Caption="Categoria Econômica" />
                        <nf:GridDataTextColumn FieldName="Descricao" Caption="Descrição" />
                        <nf:GridDataTextColumn FieldName="ValorOrcado" Caption="Orçado (R$)" DisplayFormatString="#,##0.00" />
                        <nf:GridDataTextColumn FieldName="ValorLancado" Caption="Lançado (R$)" DisplayFormatString="#,##0.00" />
                        <nf:GridDataTextColumn FieldName="ValorArrecadado" Caption="Arrecadado (R$)" DisplayFormatString="#,##0.00" />
                    </Columns>
                    <TotalSummary>
                        <nf:GridSummary FieldName="ValorOrcado" SummaryType="Sum" DisplayFormat="Total Orçado: {0:#,##0.00}" />
                        <nf:GridSummary FieldName="ValorLancado" SummaryType="Sum" DisplayFormat="Total Lançado: {0:#,##0.00}" />
                        <nf:GridSummary FieldName="ValorArrecadado" SummaryType="Sum" DisplayFormat="Total Arrecadado: {0:#,##0.00}" />
                    </TotalSummary>
                </nf:GridView>
            </dx:ASPxRoundPanel>
            <uc:ucDownload ID="ucFormatoDownload" runat="server" OnSucess="ucFormatoDownload_Sucess" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
