<%@ Page Title="Feriados" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfFeriado.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Config.wfFeriado" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppProto" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnCalendario" runat="server" HeaderText="Calendário de feriados" Width="100%">
                <div>
                    <asp:Label ID="lgdFederal" runat="server" Text="Federal" />
                    <asp:Label ID="lgdEstadual" runat="server" Text="Estadual" />
                    <asp:Label ID="lgdMunucipal" runat="server" Text="Municipal" />
                    <asp:Label ID="lgdFatultativo" runat="server" Text="Facultativo" />
                </div>
                <nf:Calendar ID="cldDatasEspeciais" runat="server" AutoPostBack="true"
                    OnDayCellPrepared="cldDatasEspeciais_DayCellPrepared" OnValueChanged="cldDatasEspeciais_ValueChanged" />
            </dx:ASPxRoundPanel>
            <nf:Popup ID="popUpConsulta" runat="server" HeaderText="Datas especiais do dia" Modal="true">
                <nf:GridView ID="grvConsulta" runat="server" KeyFieldName="Id" AutoGenerateColumns="false" OnDataSearch="grvConsulta_DataSearch">
                    <Columns>
                        <nf:GridDataTextColumn FieldName="Nome" Caption="Nome" />
                        <nf:GridDataTextColumn FieldName="Tipo" Caption="Tipo" />
                        <nf:GridDataDateColumn FieldName="HoraInicio" Caption="Início" DisplayFormatString="dd/MM/yyyy HH:mm" />
                        <nf:GridDataDateColumn FieldName="HoraFim" Caption="Fim" DisplayFormatString="dd/MM/yyyy HH:mm" />
                        <nf:GridDataTextColumn FieldName="Descricao" Caption="Descrição" />
                    </Columns>
                </nf:GridView>
            </nf:Popup>
            <nf:LoadingProgress ID="ldpLoading" runat="server" Text="Carregando..." />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
