<%@ Page Title="Portal da Transparência" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="WebSite.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManagerMaster1" runat="server" />
    <asp:UpdatePanel ID="upnCadastro" runat="server">
        <ContentTemplate>
            <fieldset>
                <legend>Despesas</legend>
                Exercício <dx:ASPxComboBox ID="ddlExercicio" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlExercicio_OnSelectedIndexChanged" />
                Mês <dx:ASPxComboBox ID="ddlMes" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMes_OnSelectedIndexChanged" />
                Dia <dx:ASPxComboBox ID="ddlDia" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDia_OnSelectedIndexChanged" />
                Tipo <dx:ASPxComboBox ID="ddlTipoDespesa" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTipoDespesa_OnSelectedIndexChanged">
                    <Items>
                        <dx:ListEditItem Text="Empenhadas" Value="0" />
                        <dx:ListEditItem Text="Liquidadas" Value="1" />
                        <dx:ListEditItem Text="Pagas" Value="2" />
                    </Items>
                </dx:ASPxComboBox>
                <asp:Button ID="btnEnviar" runat="server" Text="Pesquisar" OnClick="btnEnviar_Onclick" />
            </fieldset>
            <fieldset>
                <legend>Receitas</legend>
                Exercício <dx:ASPxComboBox ID="ddlExercicioReceita" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlExercicioReceita_OnSelectedIndexChanged" />
                Mês <dx:ASPxComboBox ID="ddlMesReceita" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMesReceita_OnSelectedIndexChanged" />
                Dia <dx:ASPxComboBox ID="ddlDiaReceita" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDiaReceita_OnSelectedIndexChanged" />
                <asp:Button ID="btnEnviarR" runat="server" Text="Pesquisar" OnClick="btnEnviarR_Onclick" />
            </fieldset>
            <fieldset id="Outro" runat="server">
                <legend>Outras informações</legend>
                Documento <dx:ASPxComboBox ID="ddlTipoDocumento" runat="server" AutoPostBack="true" TextField="ds_DocumentoTipo" ValueField="id_DocumentoTipo" ValueType="System.Int32" OnSelectedIndexChanged="ddlTipoDocumento_OnSelectedIndexChanged" />
                Exercício <dx:ASPxComboBox ID="ddlExercicioTipo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlExercicioTipo_OnSelectedIndexChanged" />
                Mês <dx:ASPxComboBox ID="ddlMesTipo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMesTipo_OnSelectedIndexChanged" />
                Dia <dx:ASPxComboBox ID="ddlDiaTipo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDiaTipo_OnSelectedIndexChanged" />
                <asp:Button ID="Button1" runat="server" Text="Pesquisar" OnClick="btnEnviarO_Onclick" />
            </fieldset>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
