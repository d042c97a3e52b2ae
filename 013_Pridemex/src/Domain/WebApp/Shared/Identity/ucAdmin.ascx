<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ucAdmin.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Identity.ucAdmin" %>
<dx:ASPxRoundPanel ID="rpnCadastro" runat="server" HeaderText="Dados do usuário" Width="100%">
    <div>Nome: <nf:TextBox ID="txtNome" runat="server" Width="300px" /></div>
    <div>Sobrenome: <nf:TextBox ID="txtSobrenome" runat="server" Width="300px" /></div>
    <div>E-mail: <nf:TextBox ID="txtEmail" runat="server" Width="300px" /></div>
    <div><nf:CheckBox ID="ckbAdmin" runat="server" Text="Administrador" /></div>
    <div>Observação: <nf:Memo ID="memDescricao" runat="server" Width="300px" /></div>
    <div>Foto: <nf:Image ID="imgFoto" runat="server" OnClick="imgFoto_Click" />
        <nf:QuickUpload ID="uplFoto" runat="server" OnUploadComplete="uplFoto_UploadComplete" OnUploadCompleted="uplFoto_UploadCompleted" /></div>
    <div><nf:CheckBox ID="ckbAtivo" runat="server" Text="Ativo" /></div>
    <div><nf:CheckBox ID="ckbBloqueado" runat="server" Text="Bloqueado" /></div>
</dx:ASPxRoundPanel>
<dx:ASPxRoundPanel ID="rpnLogin" runat="server" HeaderText="Acesso" Width="100%">
    <div>Login: <nf:TextBox ID="txtLogin" runat="server" Width="200px" /></div>
    <div>Senha: <nf:TextBox ID="txtSenha" runat="server" Width="200px" Password="true" /></div>
    <div>Confirmar senha: <nf:TextBox ID="txtConfirmarSenha" runat="server" Width="200px" Password="true" /></div>
    <div><nf:CheckBox ID="ckbAlteraSenha" runat="server" Text="Alterar a senha no próximo acesso" /></div>
</dx:ASPxRoundPanel>
<dx:ASPxRoundPanel ID="rpnPergunta" runat="server" HeaderText="Recuperação de senha" Width="100%">
    <div>Pergunta: <nf:TextBox ID="txtPergunta" runat="server" Width="300px" /></div>
    <div>Resposta: <nf:TextBox ID="txtResposta" runat="server" Width="300px" /></div>
</dx:ASPxRoundPanel>
<dx:ASPxRoundPanel ID="rpnGrupo" runat="server" HeaderText="Grupos" Width="100%">
    <nf:SearchSelection ID="sslGrupos" runat="server" KeyFieldName="Id" ColumnFieldName="Nome" ColumnCaption="Grupo" PopupCaption="Grupos"
        OnDataSearch="sslGrupos_DataSearch" OnDataSelected="sslGrupos_DataSelected" />
    <nf:GridView ID="grvGrupo" runat="server" KeyFieldName="Id" AutoGenerateColumns="false" Width="100%"
        OnDataSearch="grvGrupo_DataSearch" OnDataDeleting="grvGrupo_DataDeleting">
        <Columns>
            <nf:GridCommandDeleteColumn />
            <nf:GridDataTextColumn FieldName="IdGrupo" Caption="Código" />
            <nf:GridDataTextColumn FieldName="Grupo.Nome" Caption="Grupo" />
        </Columns>
    </nf:GridView>
</dx:ASPxRoundPanel>
