<%@ Page Title="Despesas" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="resultadoDespesa.aspx.cs" Inherits="PortalTransparencia.resultadoDespesa" %>
<%@ Register Src="~/Pridemex/Relatorios/wucRelatorio.ascx" TagPrefix="uc" TagName="wucRelatorio" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:MultiView ID="mltRelatorio" runat="server" ActiveViewIndex="0" OnActiveViewChanged="mltRelatorio_ActiveViewChanged">
        <asp:View ID="viewFiltro" runat="server">
            <dx:ASPxGridView ID="gv1" runat="server" AutoGenerateColumns="false" KeyFieldName="CD_EMPENHO"
                OnCustomButtonCallback="gv1_CustomButtonCallback" OnHtmlRowPrepared="gv1_HtmlRowPrepared" OnHtmlCommandCellPrepared="gv1_HtmlCommandCellPrepared">
                <Columns>
                    <dx:GridViewCommandColumn Caption="Nota">
                        <CustomButtons>
                            <dx:GridViewCommandColumnCustomButton ID="Nota" Text="Nota de Empenho" />
                        </CustomButtons>
                    </dx:GridViewCommandColumn>
                    <dx:GridViewDataDateColumn FieldName="DT_EMPENHO" Caption="Data" />
                    <dx:GridViewDataTextColumn FieldName="CD_EMPENHO" Caption="Empenho" />
                    <dx:GridViewDataTextColumn FieldName="NM_FORNECEDOR" Caption="Fornecedor" />
                    <dx:GridViewDataTextColumn FieldName="NR_CPFCNPJ" Caption="CPF/CNPJ" />
                    <dx:GridViewDataTextColumn FieldName="DS_PROCESSO" Caption="Processo" />
                    <dx:GridViewDataTextColumn FieldName="VL_EMPENHADO" Caption="Valor empenhado" />
                </Columns>
            </dx:ASPxGridView>
            <dx:ASPxGridView ID="gv2" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <dx:GridViewDataDateColumn FieldName="DT_LIQUIDACAO" Caption="Data" />
                    <dx:GridViewDataTextColumn FieldName="CD_EMPENHO" Caption="Empenho" />
                    <dx:GridViewDataTextColumn FieldName="CD_LIQUIDACAO" Caption="Liquidação" />
                    <dx:GridViewDataTextColumn FieldName="NM_FORNECEDOR" Caption="Fornecedor" />
                    <dx:GridViewDataTextColumn FieldName="DS_HISTORICO" Caption="Histórico" />
                    <dx:GridViewDataTextColumn FieldName="VL_LIQUIDADO" Caption="Valor liquidado" />
                </Columns>
            </dx:ASPxGridView>
            <dx:ASPxGridView ID="gv3" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <dx:GridViewDataDateColumn FieldName="DT_PAGAMENTO" Caption="Data" />
                    <dx:GridViewDataTextColumn FieldName="CD_EMPENHO" Caption="Empenho" />
                    <dx:GridViewDataTextColumn FieldName="NM_FORNECEDOR" Caption="Fornecedor" />
                    <dx:GridViewDataTextColumn FieldName="NR_CPFCNPJ" Caption="CPF/CNPJ" />
                    <dx:GridViewDataTextColumn FieldName="VL_PAGO" Caption="Valor pago" />
                </Columns>
            </dx:ASPxGridView>
            <asp:Label ID="lblMsg" runat="server" Visible="false" />
            <asp:Button ID="btnEnviar" runat="server" Text="Voltar" OnClick="btnVoltar_Onclick" />
        </asp:View>
        <asp:View ID="viewRelatorio" runat="server">
            <uc:wucRelatorio ID="wucRelatorioPreview" runat="server" />
            <asp:Button ID="btnBack" runat="server" Text="Voltar" OnClick="btnVoltarGrid_Onclick" />
        </asp:View>
    </asp:MultiView>
</asp:Content>
