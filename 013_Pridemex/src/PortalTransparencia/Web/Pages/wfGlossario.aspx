<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfGlossario.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfGlossario" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <h2>Glossário</h2>
    <dl>
        <dt>Receita</dt>
        <dd>Recursos que entram nos cofres públicos, como tributos, transferências e outras arrecadações.</dd>
        <dt>Despesa</dt>
        <dd>Gastos do poder público para manter os serviços e realizar obras e investimentos.</dd>
        <dt>Empenho</dt>
        <dd>Reserva de parte do orçamento para uma despesa determinada.</dd>
        <dt>Liquidação</dt>
        <dd>Verificação de que o bem foi entregue ou o serviço prestado, antes do pagamento.</dd>
        <dt>Pagamento</dt>
        <dd>Entrega do valor devido ao credor, depois da liquidação.</dd>
        <dt>Restos a Pagar</dt>
        <dd>Despesas empenhadas e não pagas até o fim do exercício.</dd>
        <dt>Precatório</dt>
        <dd>Requisição de pagamento de débito do poder público reconhecido em decisão judicial definitiva.</dd>
        <dt>Convênio</dt>
        <dd>Acordo de cooperação entre órgãos públicos, ou entre estes e entidades privadas, para um fim comum.</dd>
        <dt>Licitação</dt>
        <dd>Procedimento de escolha da proposta mais vantajosa para a contratação de obras, serviços e compras.</dd>
    </dl>
</asp:Content>
