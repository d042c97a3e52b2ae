<%@ Page Title="Usuários" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfAdmin.aspx.cs" Inherits="Pridemex.Shared.Web.Identity.wfAdmin" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppAdmin" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnConsulta" runat="server" HeaderText="Usuários" Width="100%">
                <nf:Button ID="btnNovo" runat="server" Text="Novo" CausesValidation="false" OnClick="btnNovo_Click" />
                <nf:GridView ID="grvUsuario" runat="server" KeyFieldName="Id" AutoGenerateColumns="false" Width="100%"
                    OnDataSearch="grvUsuario_DataSearch" OnDataSelecting="grvUsuario_DataSelecting" OnDataCommand="grvUsuario_DataCommand">
                    <Columns>
                        <nf:GridCommandSelectEditColumn />
                        <nf:GridCommandCustomColumn ButtonId="TOKEN" ImageToolTip="Gerar chave de recuperação de senha" />
                        <nf:GridDataTextColumn FieldName="Login" Caption="Login" />
                        <nf:GridDataTextColumn FieldName="Nome" Caption="Nome" />
                        <nf:GridDataTextColumn FieldName="Sobrenome" Caption="Sobrenome" />
                        <nf:GridDataTextColumn FieldName="Email" Caption="E-mail" />
                        <nf:GridDataCheckColumn FieldName="IsAdmin" Caption="Administrador" />
                        <nf:GridDataCheckColumn FieldName="IsAtivo" Caption="Ativo" />
                        <nf:GridDataCheckColumn FieldName="IsBloqueado" Caption="Bloqueado" />
                    </Columns>
                </nf:GridView>
            </dx:ASPxRoundPanel>
            <nf:LoadingProgress ID="ldpLoading" runat="server" Text="Carregando..." />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
