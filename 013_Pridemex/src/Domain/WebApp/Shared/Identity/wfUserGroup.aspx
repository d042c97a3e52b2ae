<%@ Page Title="Grupos de usuários" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfUserGroup.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Identity.wfUserGroup" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppUserGroup" runat="server">
        <ContentTemplate>
            <asp:MultiView ID="mltGrupo" runat="server" ActiveViewIndex="0">
                <asp:View ID="vwConsulta" runat="server">
                    <dx:ASPxRoundPanel ID="rpnConsulta" runat="server" HeaderText="Grupos de usuários" Width="100%">
                        <nf:Button ID="btnNovo" runat="server" Text="Novo" CausesValidation="false" OnClick="btnNovo_Click" />
                        <nf:GridView ID="grvConsulta" runat="server" KeyFieldName="Id" AutoGenerateColumns="false" Width="100%"
                            OnDataSearch="grvConsulta_DataSearch" OnDataSelecting="grvConsulta_DataSelecting" OnDataDeleting="grvConsulta_DataDeleting">
                            <Columns>
                                <nf:GridCommandSelectEditColumn />
                                <nf:GridCommandDeleteColumn />
                                <nf:GridDataTextColumn FieldName="Nome" Caption="Nome" />
                                <nf:GridDataTextColumn FieldName="Descricao" Caption="Descrição" />
                                <nf:GridDataTextColumn FieldName="Email" Caption="E-mail" />
                                <nf:GridDataCheckColumn FieldName="IsAdmin" Caption="Administrador" />
                                <nf:GridDataCheckColumn FieldName="IsAtivo" Caption="Ativo" />
                            </Columns>
                        </nf:GridView>
                    </dx:ASPxRoundPanel>
                </asp:View>
                <asp:View ID="vwCadastro" runat="server">
                    <dx:ASPxRoundPanel ID="rpnCadastro" runat="server" HeaderText="Grupo" Width="100%">
                        <div>Nome: <nf:TextBox ID="txtNome" runat="server" Width="300px" /></div>
                        <div>E-mail: <nf:TextBox ID="txtEmail" runat="server" Width="300px" /></div>
                        <div>Descrição: <nf:Memo ID="mmoDescricao" runat="server" Width="300px" /></div>
                        <div><nf:CheckBox ID="ckbAdmin" runat="server" Text="Administrador" /></div>
                        <div><nf:CheckBox ID="ckbAtivo" runat="server" Text="Ativo" /></div>
                    </dx:ASPxRoundPanel>
                    <dx:ASPxRoundPanel ID="rpnUsuarios" runat="server" HeaderText="Usuários do grupo" Width="100%">
                        <nf:SearchSelection ID="sslUsers" runat="server" KeyFieldName="Id" ColumnFieldName="Login|Nome" ColumnCaption="Login|Nome"
                            PopupCaption="Usuários" OnDataSearch="sslUsers_DataSearch" OnDataSelected="sslUsers_DataSelected" />
                        <nf:GridView ID="grvUsuario" runat="server" KeyFieldName="Id" AutoGenerateColumns="false" Width="100%"
                            OnDataSearch="grvUsuario_DataSearch" OnDataDeleting="grvUsuario_DataDeleting">
                            <Columns>
                                <nf:GridCommandDeleteColumn />
                                <nf:GridDataTextColumn FieldName="IdUsuario" Caption="Código" />
                                <nf:GridDataTextColumn FieldName="Usuario.Login" Caption="Login" />
                                <nf:GridDataTextColumn FieldName="Usuario.Nome" Caption="Nome" />
                            </Columns>
                        </nf:GridView>
                    </dx:ASPxRoundPanel>
                    <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
                    <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" CausesValidation="false" OnClick="btnCancelar_Click" />
                    <nf:Button ID="btnVoltar" runat="server" Text="Voltar" CausesValidation="false" OnClick="btnVoltar_Click" />
                </asp:View>
            </asp:MultiView>
            <nf:LoadingProgress ID="ldpLoading" runat="server" Text="Carregando..." />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
