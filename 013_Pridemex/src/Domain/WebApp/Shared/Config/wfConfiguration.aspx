<%@ Page Title="Configurações" Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfConfiguration.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Config.wfConfiguration" %>
<asp:Content ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppConfiguracao" runat="server">
        <ContentTemplate>
            <nf:QuickWizard runat="server">
                <WizardSteps>
                    <nf:QuickWizardStep ID="stepConfig" Caption="E-mails" Url="~/Shared/Config/ucConfiguration.ascx" />
                    <nf:QuickWizardStep ID="stepUser" Caption="Usuários" Url="~/Shared/Config/ucUserConfiguration.ascx" />
                    <nf:QuickWizardStep ID="stepEmail" Caption="Servidor de e-mail" Url="~/Shared/Config/ucEmailConfiguration.ascx" />
                </WizardSteps>
            </nf:QuickWizard>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
