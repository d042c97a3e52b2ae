<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfParametro.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfParametro" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppParametro" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Portal" Width="100%">
                Texto da imagem principal:
                <nf:TextBox ID="txtTextoPadrao" runat="server" Width="100%" />
                Endereço (URL) do cliente:
                <nf:TextBox ID="txtURLCliente" runat="server" Width="100%" />
            </dx:ASPxRoundPanel>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel2" runat="server" HeaderText="Folha de Pagamento" Width="100%">
                Exibição de salário:
                <nf:ComboBox ID="cbxTipoExibicao" runat="server" ValueField="Key" TextField="Text" OnDataSearch="cbxTipoExibicao_DataSearch" />
                Sistema de folha:
                <nf:ComboBox ID="cbxTipoSistema" runat="server" ValueField="Key" TextField="Text" OnDataSearch="cbxTipoSistema_DataSearch" />
                <nf:CheckBox ID="chkAdiantamentoSalario" runat="server" Text="Exibir adiantamento de salário" />
            </dx:ASPxRoundPanel>
            <dx:ASPxRoundPanel ID="ASPxRoundPanel3" runat="server" HeaderText="Anexos" Width="100%">
                <nf:CheckBox ID="chkAnexoReceita" runat="server" Text="Exibir anexos de receita" />
                <nf:CheckBox ID="chkAnexoDespesa" runat="server" Text="Exibir anexos de despesa" />
                <nf:CheckBox ID="chkDoctoPrestacaoConta" runat="server" Text="Exibir documentos de prestação de contas" />
            </dx:ASPxRoundPanel>
            <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
            <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" OnClick="btnCancelar_Click" />
            <nf:LoadingProgress ID="LoadingProgress" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
