<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ucPostalCode.ascx.cs" Inherits="Pridemex.Domain.WebApp.Shared.ucPostalCode" %>
<asp:UpdatePanel ID="uppEndereco" runat="server" OnLoad="uppEndereco_Load">
    <ContentTemplate>
        <asp:HiddenField ID="hdnId" runat="server" />
        <nf:TextBox ID="txtValue" runat="server" Width="120px" AutoPostBack="true" OnTextChanged="txtValue_TextChanged" />
        <nf:Button ID="btnSearch" runat="server" Text="Pesquisar CEP" CausesValidation="false" OnClick="btnSearch_Click" />
        <nf:Popup ID="popAddress" runat="server" HeaderText="Pesquisa de CEP" Modal="true" Width="600px">
            <dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" ShowHeader="false" Width="100%">
                <div>Estado: <nf:ComboBox ID="ddlState" runat="server" ValueField="Key" TextField="Value" AutoPostBack="true"
                    OnDataSearch="ddlState_DataSearch" OnValueChanged="ddlState_ValueChanged" /></div>
                <div>Município: <nf:ComboSelection ID="cbsCity" runat="server" KeyFieldName="Id" ColumnFieldName="Nome" ColumnCaption="Município"
                    OnDataSearch="cbsCity_DataSearch" /></div>
                <nf:Button ID="btnFindAdress" runat="server" Text="Pesquisar" CausesValidation="false" OnClick="btnFindAdress_Click" />
            </dx:ASPxRoundPanel>
            <nf:GridView ID="grvAddress" runat="server" KeyFieldName="Id" AutoGenerateColumns="false" Width="100%" OnDataSearch="grvAddress_DataSearch">
                <Columns>
                    <nf:GridDataTextColumn FieldName="Numero" Caption="CEP" />
                    <nf:GridDataTextColumn FieldName="Logradouro" Caption="Logradouro" />
                    <nf:GridDataTextColumn FieldName="Bairro.Nome" Caption="Bairro" />
                </Columns>
            </nf:GridView>
        </nf:Popup>
    </ContentTemplate>
</asp:UpdatePanel>
