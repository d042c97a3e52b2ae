<%@ Page Title="Meus dados" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfUser.aspx.cs" Inherits="Pridemex.Shared.Web.Identity.wfUser" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppUsuario" runat="server">
        <ContentTemplate>
            <nf:QuickWizard ID="wzdUser" runat="server" TabType="Context">
                <WizardSteps>
                    <nf:QuickWizardStep ID="qwsUsuario" Caption="Usuário" Url="~/Shared/Identity/ucUser.ascx" Context="DEFAULT" />
                    <nf:QuickWizardStep ID="qwsCustom" Caption="Usuário" Url="~/Shared/Identity/User/ucCustomUser.ascx" Context="CUSTOM" />
                </WizardSteps>
            </nf:QuickWizard>
            <nf:Button ID="btnSalvar" runat="server" Text="Salvar" OnClick="btnSalvar_Click" />
            <nf:Button ID="btnCancelar" runat="server" Text="Cancelar" CausesValidation="false" OnClick="btnCancelar_Click" />
            <nf:LoadingProgress ID="ldpLoading" runat="server" Text="Carregando..." />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
