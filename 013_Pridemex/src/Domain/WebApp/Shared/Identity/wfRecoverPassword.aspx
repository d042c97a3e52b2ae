<%@ Page Title="Recuperar senha" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfRecoverPassword.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Identity.wfRecoverPassword" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <h2>Recuperar a senha</h2>
    <asp:MultiView ID="mtvRecuperarSenha" runat="server" ActiveViewIndex="0">
        <asp:View ID="vwIdentificar" runat="server">
            <div>Usuário: <nf:TextBox ID="txtUsuario" runat="server" Width="200px" /></div>
            <nf:Button ID="btnLogin" runat="server" Text="Continuar" OnClick="btnLogin_Click" />
        </asp:View>
        <asp:View ID="vwValidar" runat="server" OnActivate="vwValidar_Activate">
            <div id="dvPergunta" runat="server">
                <div>Pergunta: <nf:TextBox ID="txtPergunta" runat="server" Width="300px" ReadOnly="true" /></div>
                <div>Resposta: <nf:TextBox ID="txtResposta" runat="server" Width="300px" /></div>
                <nf:Button ID="btnPergunta" runat="server" Text="Validar a resposta" OnClick="btnPergunta_Click" />
            </div>
            <div id="dvEmail" runat="server">
                <div>E-mail: <nf:TextBox ID="txtEmail" runat="server" Width="300px" ReadOnly="true" /></div>
                <nf:Button ID="btnEmail" runat="server" Text="Enviar a chave por e-mail" CausesValidation="false" OnClick="btnEmail_Click" />
            </div>
            <div>Chave de recuperação: <nf:TextBox ID="txtToken" runat="server" Width="300px" />
                <nf:Button ID="btnToken" runat="server" Text="Validar a chave" OnClick="btnToken_Click" /></div>
        </asp:View>
        <asp:View ID="vwRecuperarSenha" runat="server">
            <div>Nova senha: <nf:TextBox ID="txtNovaSenha" runat="server" Width="200px" Password="true" /></div>
            <div>Confirmar senha: <nf:TextBox ID="txtConfirmarSenha" runat="server" Width="200px" Password="true" /></div>
            <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
        </asp:View>
    </asp:MultiView>
    <nf:Button ID="btnVoltar" runat="server" Text="Voltar" CausesValidation="false" OnClick="btnVoltar_Click" />
</asp:Content>
