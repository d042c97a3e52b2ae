<%@ Page Title="Permissões" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfPermission.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Identity.wfPermission" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppRegra" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnRegra" runat="server" HeaderText="Vincular regras" Width="100%">
                <div>Vincular a: <nf:ComboBox ID="ddlRegra" runat="server" ValueField="Value" TextField="Text" AutoPostBack="true"
                    OnDataSearch="ddlRegra_DataSearch" OnSelectedIndexChanged="ddlRegra_SelectedIndexChanged" /></div>
                <nf:LinkedSearch ID="lksUsuario" runat="server" LabelCaption="Usuário" PopupCaption="Usuários"
                    KeyFieldName="Id" ValueFieldName="Login" TextFieldName="Nome" ColumnFieldName="Login|Nome" ColumnCaption="Login|Nome"
                    OnDataSearch="lksUsuario_DataSearch" OnDataSelected="lksUsuario_DataSelected" />
                <nf:LinkedSearch ID="lksGrupo" runat="server" LabelCaption="Grupo" PopupCaption="Grupos"
                    KeyFieldName="Id" ValueFieldName="Id" TextFieldName="Nome" ColumnFieldName="Id|Nome" ColumnCaption="Código|Nome"
                    OnDataSearch="lksGrupo_DataSearch" OnDataSelected="lksGrupo_DataSelected" />
            </dx:ASPxRoundPanel>
            <dx:ASPxRoundPanel ID="rpnGrid" runat="server" HeaderText="Regras" Width="100%">
                <nf:TreeList ID="trlRegra" runat="server" DataSourceID="customObjectDataSource" KeyFieldName="Id" ParentFieldName="IdPai"
                    AutoGenerateColumns="false" Width="100%" SettingsSelection-Enabled="true">
                    <Columns>
                        <nf:TreeDataTextColumn FieldName="Nome" Caption="Regra" />
                        <nf:TreeDataTextColumn FieldName="Legenda" Caption="Descrição" />
                    </Columns>
                </nf:TreeList>
                <nf:CustomObjectDataSource ID="customObjectDataSource" runat="server" DataObjectTypeName="Pridemex.Domain.Entities.Regra"
                    OnDataSearch="customObjectDataSource_DataSearch" />
            </dx:ASPxRoundPanel>
            <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
            <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" CausesValidation="false" OnClick="btnCancelar_Click" />
            <nf:LoadingProgress ID="ldpRegra" runat="server" Text="Carregando..." />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
