<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ucUser.ascx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Identity.ucUser" %>
<dx:ASPxRoundPanel ID="rpnCadastro" runat="server" HeaderText="Dados do usuário" Width="100%">
    <div>Nome: <nf:TextBox ID="txtNome" runat="server" Width="300px" /></div>
    <div>Sobrenome: <nf:TextBox ID="txtSobrenome" runat="server" Width="300px" /></div>
    <div>E-mail: <nf:TextBox ID="txtEmail" runat="server" Width="300px" /></div>
    <div>Foto: <nf:Image ID="imgFoto" runat="server" OnClick="imgFoto_Click" />
        <nf:QuickUpload ID="uplFoto" runat="server" OnUploadComplete="uplFoto_UploadComplete" OnUploadCompleted="uplFoto_UploadCompleted" /></div>
</dx:ASPxRoundPanel>
<dx:ASPxRoundPanel ID="rpnLogin" runat="server" HeaderText="Acesso" Width="100%">
    <div>Login: <nf:TextBox ID="txtLogin" runat="server" Width="200px" /></div>
    <div>Senha: <nf:TextBox ID="txtSenha" runat="server" Width="200px" Password="true" /></div>
    <div>Confirmar senha: <nf:TextBox ID="txtConfirmarSenha" runat="server" Width="200px" Password="true" /></div>
</dx:ASPxRoundPanel>
<dx:ASPxRoundPanel ID="rpnRecuperarSenha" runat="server" HeaderText="Recuperação de senha" Width="100%">
    <div>Pergunta: <nf:TextBox ID="txtPergunta" runat="server" Width="300px" /></div>
    <div>Resposta: <nf:TextBox ID="txtResposta" runat="server" Width="300px" /></div>
</dx:ASPxRoundPanel>
