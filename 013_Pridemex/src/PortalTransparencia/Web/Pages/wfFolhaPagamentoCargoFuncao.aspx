<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfFolhaPagamentoCargoFuncao.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfFolhaPagamentoCargoFuncao" %>
<%@ Register Src="~/Pages/ucDownload.ascx" TagPrefix="uc" TagName="ucDownload" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppFolhaPagamentoCargoFuncao" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnCadastro" runat="server" HeaderText="Folha de Pagamento por Cargo/Função" Width="100%">
                Exercício:
                <nf:ComboBox ID="cbxExercicio" runat="server" OnDataSearch="cbxExercicio_DataSearch" />
                Mês:
                <nf:ComboBox ID="cbxMes" runat="server" ValueField="Key" TextField="Text" OnDataSearch="cbxMes_DataSearch" />
                <nf:LinkedSearch ID="lksCargoFuncao" runat="server" LabelCaption="Cargo/Função" PopupCaption="Cargos e Funções" KeyFieldName="Codigo" ValueFieldName="Codigo" TextFieldName="Descricao" ColumnFieldName="Codigo|Descricao" ColumnCaption="Código|Descrição" OnDataSearch="lksCargoFuncao_DataSearch" />
                <nf:Button ID="btnPesquisar" runat="server" Text="Pesquisar" OnClick="btnPesquisar_Click" />
                <nf:Button ID="btnLimpar" runat="server" Text="Limpar" OnClick="btnLimpar_Click" />
            </dx:ASPxRoundPanel>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Resultado" Width="100%">
                <asp:Label ID="lblFiltro" runat="server" />
                <nf:Button ID="btnExportar" runat="server" Text="Exportar" OnClick="btnExportar_Click" />
                <nf:GridView ID="gvwFolhaPagamentoCargoFuncao" runat="server" KeyFieldName="CodigoCargoFuncao" Width="100%" OnDataSearch="gvwFolhaPagamentoCargoFuncao_DataSearch" OnDataCommand="gvwFolhaPagamentoCargoFuncao_DataCommand">
                    <Columns>
                        <nf:GridCommandCustomColumn ButtonId="DETALHES" ImageUrl="~/UI/img/ico-detalhes.png" ImageToolTip="Detalhes" />
                        <nf:GridDataTextColumn FieldName="NomeCargoFuncao" Caption="Cargo/Função" />
                        <nf:GridDataTextColumn FieldName="Quantidade" Caption="Quantidade" />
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
