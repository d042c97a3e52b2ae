<%@ Page Title="Documento" Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeBehind="DocumentoCad.aspx.cs" Inherits="PortalTransparencia.Admin.DocumentoCad" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:MultiView ID="mltCadatro" runat="server" ActiveViewIndex="0">
        <asp:View ID="viewGrid" runat="server">
            <h2>Documento</h2>
            Código <dx:ASPxTextBox ID="txtCodigo" runat="server" ReadOnly="true" />
            Tipo <dx:ASPxComboBox ID="ddlTipoDocumento" runat="server" TextField="ds_DocumentoTipo" ValueField="id_DocumentoTipo" ValueType="System.Int32" OnSelectedIndexChanged="ddlTipoDocumento_OnSelectedIndexChanged" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlTipoDocumento" ErrorMessage="Informe o tipo" Text="*" />
            Documento <dx:ASPxTextBox ID="txtNmDoc" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtNmDoc" ErrorMessage="Informe o documento" Text="*" />
            Data <dx:ASPxDateEdit ID="ddlDataDoc" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="ddlDataDoc" ErrorMessage="Informe a data" Text="*" />
            Arquivo (PDF) <dx:ASPxUploadControl ID="uplImage" runat="server" OnFileUploadComplete="uplImage_FileUploadComplete" />
            <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Enviar arquivo" AutoPostBack="true" CausesValidation="false" />
            <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_OnClick" />
            <asp:Button ID="btnVoltar" runat="server" Text="Voltar" OnClick="btnVoltar_OnClick" CausesValidation="false" />
            <asp:Label ID="lbl" runat="server" Visible="false" Text="* Dados salvos com sucesso!" />
        </asp:View>
        <asp:View ID="viewCadastro" runat="server" />
    </asp:MultiView>
</asp:Content>
