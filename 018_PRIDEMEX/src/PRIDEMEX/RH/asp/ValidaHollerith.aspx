<%@ Page Language="C#" MasterPageFile="~/MasterPages/DefaultContent.Master" Inherits="PRIDEMEX.RH.asp.ValidaHollerith" %>
<asp:Content ContentPlaceHolderID="ConteudoCorpo" runat="server">
    <div>Matrícula <asp:TextBox ID="txtMatricula" runat="server" />
        <asp:RequiredFieldValidator ID="UserNameRequired" runat="server" ControlToValidate="txtMatricula" Text="*" /></div>
    <div>Data de emissão <asp:TextBox ID="txtDataEmissao" runat="server" />
        <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtDataEmissao" Text="*" /></div>
    <div>Hora de emissão <asp:TextBox ID="txtHoraEmissao" runat="server" />
        <asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtHoraEmissao" Text="*" /></div>
    <div>Chave de validação <asp:TextBox ID="txtChaveValidacao" runat="server" />
        <asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="txtChaveValidacao" Text="*" /></div>
    <asp:ImageButton ID="btnSalvar" runat="server" OnClick="btnValidar_Click" AlternateText="Validar" />
    <div id="dvStatusValidacao" runat="server"><asp:Label ID="lblStatusValidacao" runat="server" /></div>
    <div id="dvMensagem" runat="server">
        Nome <asp:Label ID="lblNome" runat="server" /> CPF <asp:Label ID="lblCPF" runat="server" />
        Valor <asp:Label ID="lblValor" runat="server" /> Mês <asp:Label ID="lblMesRef" runat="server" />
    </div>
    <div id="dvDataConsulta" runat="server">Consulta em <asp:Label ID="lblDataConsulta" runat="server" /></div>
</asp:Content>
