<%@ Page Title="Cadastro de feriados" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfCadastroFeriado.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Config.wfCadastroFeriado" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppProto" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnCalendario" runat="server" HeaderText="Data" Width="100%">
                <nf:DateEdit ID="dteFiltro" runat="server" AutoPostBack="true" OnValueChanged="dteFiltro_ValueChanged" />
            </dx:ASPxRoundPanel>
            <dx:ASPxRoundPanel ID="rpnForm" runat="server" HeaderText="Data especial" Width="100%">
                <ul>
                    <li>Nome: <nf:TextBox ID="txtNome" runat="server" Width="300px" /></li>
                    <li>Tipo: <nf:ComboBox ID="ddlTipo" runat="server" ValueField="Value" TextField="Text" OnDataSearch="ddlTipo_DataSearch" /></li>
                    <li>Descrição: <nf:Memo ID="txtDescricao" runat="server" Width="300px" /></li>
                    <li><nf:CheckBox ID="ckbHora" runat="server" Text="Informar horário" AutoPostBack="true" OnCheckedChanged="ckbHora_CheckedChanged" /></li>
                    <li id="liHora" runat="server">
                        De: <nf:TimeText ID="tmeHoraDe" runat="server" />
                        Até: <nf:TimeText ID="tmeHoraAte" runat="server" />
                    </li>
                </ul>
                <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
                <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" CausesValidation="false" OnClick="btnCancelar_Click" />
            </dx:ASPxRoundPanel>
            <dx:ASPxRoundPanel ID="rpnGrid" runat="server" HeaderText="Datas especiais do dia" Width="100%">
                <nf:GridView ID="grvDataEspecial" runat="server" KeyFieldName="Id" AutoGenerateColumns="false"
                    OnDataSearch="grvDataEspecial_DataSearch" OnDataSelecting="grvDataEspecial_DataSelecting" OnDataDeleting="grvDataEspecial_DataDeleting">
                    <Columns>
                        <nf:GridCommandSelectEditColumn />
                        <nf:GridCommandDeleteColumn />
                        <nf:GridDataTextColumn FieldName="Nome" Caption="Nome" />
                        <nf:GridDataTextColumn FieldName="Tipo" Caption="Tipo" />
                        <nf:GridDataDateColumn FieldName="HoraInicio" Caption="Início" DisplayFormatString="dd/MM/yyyy HH:mm" />
                        <nf:GridDataDateColumn FieldName="HoraFim" Caption="Fim" DisplayFormatString="dd/MM/yyyy HH:mm" />
                        <nf:GridDataTextColumn FieldName="Descricao" Caption="Descrição" />
                    </Columns>
                </nf:GridView>
            </dx:ASPxRoundPanel>
            <nf:LoadingProgress ID="ldpLoading" runat="server" Text="Carregando..." />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
