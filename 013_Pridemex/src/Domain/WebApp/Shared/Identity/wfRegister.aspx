<%@ Page Title="Cadastro" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfRegister.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Identity.wfRegister" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <h2>Cadastro de usuário</h2>
    <div>Nome: <nf:TextBox ID="txtNome" runat="server" Width="300px" /></div>
    <div>Sobrenome: <nf:TextBox ID="txtSobrenome" runat="server" Width="300px" /></div>
    <div>E-mail: <nf:TextBox ID="txtEmail" runat="server" Width="300px" /></div>
    <div>Login: <nf:TextBox ID="txtLogin" runat="server" Width="200px" /></div>
    <div>Senha: <nf:TextBox ID="txtSenha" runat="server" Width="200px" Password="true" /></div>
    <div>Confirmar senha: <nf:TextBox ID="txtConfirmarSenha" runat="server" Width="200px" Password="true" /></div>
    <dx:ASPxRoundPanel ID="rpnRecuperarSenha" runat="server" HeaderText="Recuperação de senha" Width="100%">
        <div>Pergunta: <nf:TextBox ID="txtPergunta" runat="server" Width="300px" /></div>
        <div>Resposta: <nf:TextBox ID="txtResposta" runat="server" Width="300px" /></div>
    </dx:ASPxRoundPanel>
    <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
    <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" CausesValidation="false" OnClick="btnCancelar_Click" />
</asp:Content>
