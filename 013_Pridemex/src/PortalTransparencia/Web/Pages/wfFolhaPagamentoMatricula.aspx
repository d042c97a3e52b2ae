<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfFolhaPagamentoMatricula.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfFolhaPagamentoMatricula" %>
<%@ Register Src="~/Pages/ucDownload.ascx" TagPrefix="uc" TagName="ucDownload" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppFolhaPagamento" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnCadastro" runat="server" HeaderText="Folha de Pagamento por Matrícula" Width="100%">
                Exercício:
                <nf:ComboBox ID="cbxExercicio" runat="server" OnDataSearch="cbxExercicio_DataSearch" />
                Mês:
                <nf:ComboBox ID="cbxMes" runat="server" ValueField="Key" TextField="Text" OnDataSearch="cbxMes_DataSearch" />
                Departamento:
                <nf:ComboBox ID="cbxDepartamento" runat="server" ValueField="Codigo" TextField="Descricao" OnDataSearch="cbxDepartamento_DataSearch" />
                <nf:LinkedSearch ID="lksServidor" runat="server" LabelCaption="Matrícula" PopupCaption="Servidores" KeyFieldName="Codigo" ValueFieldName="Codigo" TextFieldName="Codigo" ColumnFieldName="Codigo" ColumnCaption="Matrícula" OnDataSearch="lksServidor_DataSearch" />
                <nf:Button ID="btnPesquisar" runat="server" Text="Pesquisar" OnClick="btnPesquisar_Click" />
                <nf:Button ID="btnLimpar" runat="server" Text="Limpar" OnClick="btnLimpar_Click" />
            </dx:ASPxRoundPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Resultado" Width="100%">
                <asp:Label ID="lblFiltro" runat="server" />
                <asp:Label ID="Label1" runat="server" />
                <nf:Button ID="btnExportar" runat="server" Text="Exportar" OnClick="btnExportar_Click" />
                <nf:GridView ID="gvwFolhaPagamento" runat="server" KeyFieldName="CodigoServidor" Width="100%" OnDataSearch="gvwFolhaPagamento_DataSearch" OnDataCommand="gvwFolhaPagamento_DataCommand">
                    <Columns>
                        <nf:GridCommandCustomColumn ButtonId="DETALHES" ImageUrl="~/UI/img/ico-detalhes.png" ImageToolTip="Detalhes" />
                        <nf:GridDataTextColumn FieldName="CodigoServidor" Caption="Matrícula" />
                        <nf:GridDataTextColumn FieldName="DescricaoDepartamento" Caption="Departamento" />
                        <nf:GridDataTextColumn FieldName="NomeCargoFuncao" Caption="Cargo/Função" />
                        <nf:GridDataTextColumn FieldName="ValorBase" Caption="Salário Base (R$)" DisplayFormatString="#,##0.00" />
                        <nf:GridDataTextColumn FieldName="ValorBruto" Caption="Salário Bruto (R$)" DisplayFormatString="#,##0.00" />
                        <nf:GridDataTextColumn FieldName="ValorAdiantamento" Caption="Adiantamento (R$)" DisplayFormatString="#,##0.00" />
                        <nf:GridDataTextColumn FieldName="ValorLiquido" Caption="Salário Líquido (R$)" DisplayFormatString="#,##0.00" />
                    </Columns>
                </nf:GridView>
            </dx:ASPxRoundPanel>
            <uc:ucDownload ID="ucFormatoDownload" runat="server" OnSucess="ucFormatoDownload_Sucess" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
