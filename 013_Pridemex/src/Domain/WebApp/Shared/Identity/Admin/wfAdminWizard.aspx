<%@ Page Title="Usuário" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfAdminWizard.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Identity.Admin.wfAdminWizard" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppAdmin" runat="server">
        <ContentTemplate>
            <nf:QuickWizard ID="wzdAdmin" runat="server" TabType="Context">
                <WizardSteps>
                    <nf:QuickWizardStep ID="qwsUsuario" Caption="Usuário" Url="~/Shared/Identity/ucAdmin.ascx" Context="DEFAULT" />
                    <nf:QuickWizardStep ID="qwsCustom" Caption="Usuário" Url="~/Shared/Identity/ucCustomAdmin.ascx" Context="CUSTOM" />
                </WizardSteps>
            </nf:QuickWizard>
            <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
            <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" CausesValidation="false" OnClick="btnCancelar_Click" />
            <nf:Button ID="btnVoltar" runat="server" Text="Voltar" CausesValidation="false" OnClick="btnVoltar_Click" />
            <nf:LoadingProgress ID="ldpLoading" runat="server" Text="Carregando..." />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
