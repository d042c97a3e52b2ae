<%@ Page Title="Administração" Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeBehind="Principal.aspx.cs" Inherits="PortalTransparencia.Admin.Principal" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:MultiView ID="mltCadatro" runat="server" ActiveViewIndex="0">
        <asp:View ID="viewGrid" runat="server">
            <ul>
                <li><a href="Usuario.aspx">Usuários</a></li>
                <li><a href="TipoDocumento.aspx">Tipos de documento</a></li>
                <li><a href="Documento.aspx">Documentos</a></li>
                <li><a href="Banco.aspx">Cliente / exercícios</a></li>
                <li><a href="Logoff.aspx">Sair</a></li>
            </ul>
            <div id="tst" runat="server">
                <asp:CheckBox ID="chk" runat="server" AutoPostBack="true" Text="Exibir outras informações (documentos)" OnCheckedChanged="chk_OnCheckedChanged" />
                <asp:CheckBox ID="chkNota" runat="server" AutoPostBack="true" Text="Exibir nota de empenho" OnCheckedChanged="chkNota_OnCheckedChanged" />
            </div>
        </asp:View>
        <asp:View ID="viewCadastro" runat="server" />
    </asp:MultiView>
</asp:Content>
