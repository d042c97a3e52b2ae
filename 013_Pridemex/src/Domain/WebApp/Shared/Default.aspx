<%@ Page Title="Instituição" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.wfInstituicao" %>
<%@ Register Src="~/Shared/ucPostalCode.ascx" TagPrefix="uc" TagName="ucPostalCode" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppInstituicao" runat="server">
        <ContentTemplate>
            <dx:ASPxRoundPanel ID="rpnInstituicao" runat="server" HeaderText="Instituição" Width="100%">
                <div>Tipo: <nf:ComboBox ID="ddlTipoInstituicao" runat="server" ValueField="Key" TextField="Value" OnDataSearch="cmbTipoInstituicao_DataSearch" /></div>
                <div>CNAE: <nf:SpinText ID="txtCnae" runat="server" Width="120px" /></div>
                <div>CNPJ: <nf:TextBox ID="txtCnpj" runat="server" Width="160px" /></div>
                <div>Razão social: <nf:TextBox ID="txtRazaoSocial" runat="server" Width="400px" /></div>
                <div>Nome fantasia: <nf:TextBox ID="txtNomeFantasia" runat="server" Width="400px" /></div>
                <div>CPF do responsável: <nf:TextBox ID="txtCpfResponsavel" runat="server" Width="160px" /></div>
                <div>Nome do responsável: <nf:TextBox ID="txtNomeResponsavel" runat="server" Width="400px" /></div>
                <div>Telefone: <nf:TextBox ID="txtTelefone" runat="server" Width="160px" /></div>
                <div>CEP: <uc:ucPostalCode ID="pcCep" runat="server" OnDataSelected="pcCep_DataSelected" /></div>
                <div>Estado: <nf:ComboBox ID="ddlEstado" runat="server" ValueField="Key" TextField="Value" AutoPostBack="true"
                    OnDataSearch="ddlEstado_DataSearch" OnSelectedIndexChanged="ddlEstado_SelectedIndexChanged" /></div>
                <div>Município: <nf:ComboSelection ID="cbsMunicipio" runat="server" KeyFieldName="Codigo" ColumnFieldName="Nome" ColumnCaption="Município"
                    OnDataSearch="cbsMunicipio_DataSearch" /></div>
                <div>Logradouro: <nf:TextBox ID="txtLogradouro" runat="server" Width="400px" /></div>
                <div>Número: <nf:TextBox ID="txtNumero" runat="server" Width="100px" /></div>
                <div>Bairro: <nf:TextBox ID="txtBairro" runat="server" Width="300px" /></div>
                <div>Complemento: <nf:TextBox ID="txtComplemento" runat="server" Width="300px" /></div>
                <div>Logotipo: <nf:Image ID="imgLogo" runat="server" OnClick="imgLogo_Click" />
                    <nf:QuickUpload ID="uplLogo" runat="server" OnUploadComplete="uplLogo_UploadComplete" OnUploadCompleted="uplLogo_UploadCompleted" /></div>
                <div>
                    <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
                    <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" CausesValidation="false" OnClick="btnCancelar_Click" />
                </div>
            </dx:ASPxRoundPanel>
            <nf:LoadingProgress ID="ldpProgress" runat="server" Text="Carregando..." />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
