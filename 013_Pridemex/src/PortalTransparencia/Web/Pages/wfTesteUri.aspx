<%@ Page Language="C#" MasterPageFile="~/Master/PridemexMaster.master" AutoEventWireup="true" CodeBehind="wfTesteUri.aspx.cs" Inherits="Pridemex.PortalTransparencia.Web.Pages.wfTesteUri" %>
<asp:Content ID="cntConteudo" ContentPlaceHolderID="cphConteudo" runat="server">
    <asp:UpdatePanel ID="uppContrato" runat="server">
        <ContentTemplate>
            <table>
                <tr><td>Url.AbsoluteUri</td><td><asp:Label ID="lb1" runat="server" /></td></tr>
                <tr><td>Url.AbsolutePath</td><td><asp:Label ID="lb2" runat="server" /></td></tr>
                <tr><td>Url.Authority</td><td><asp:Label ID="lb3" runat="server" /></td></tr>
                <tr><td>Url.Host</td><td><asp:Label ID="lb5" runat="server" /></td></tr>
                <tr><td>Url.HostNameType</td><td><asp:Label ID="lb6" runat="server" /></td></tr>
                <tr><td>Url.LocalPath</td><td><asp:Label ID="lb7" runat="server" /></td></tr>
                <tr><td>Url.OriginalString</td><td><asp:Label ID="lb10" runat="server" /></td></tr>
                <tr><td>Url.PathAndQuery</td><td><asp:Label ID="lb11" runat="server" /></td></tr>
                <tr><td>Url.Query</td><td><asp:Label ID="lb12" runat="server" /></td></tr>
                <tr><td>Url.Scheme</td><td><asp:Label ID="lb13" runat="server" /></td></tr>
                <tr><td>Url.Segments</td><td><asp:Label ID="lb14" runat="server" /></td></tr>
                <tr><td>Url.ToString()</td><td><asp:Label ID="lb15" runat="server" /></td></tr>
                <tr><td>Url.UserEscaped</td><td><asp:Label ID="lb16" runat="server" /></td></tr>
                <tr><td>Url.UserInfo</td><td><asp:Label ID="lb17" runat="server" /></td></tr>
                <tr><td>Url.DnsSafeHost</td><td><asp:Label ID="lb18" runat="server" /></td></tr>
                <tr><td>Url.Fragment</td><td><asp:Label ID="lb19" runat="server" /></td></tr>
                <tr><td>Url.GetType()</td><td><asp:Label ID="lb20" runat="server" /></td></tr>
                <tr><td>Url.Port</td><td><asp:Label ID="lb21" runat="server" /></td></tr>
                <tr><td>HttpRuntime.AppDomainAppPath</td><td><asp:Label ID="lb22" runat="server" /></td></tr>
                <tr><td>HttpRuntime.AppDomainAppVirtualPath</td><td><asp:Label ID="lb23" runat="server" /></td></tr>
                <tr><td>Request.CurrentExecutionFilePath</td><td><asp:Label ID="lb25" runat="server" /></td></tr>
                <tr><td>Request.ApplicationPath</td><td><asp:Label ID="lb26" runat="server" /></td></tr>
                <tr><td>Request.FilePath</td><td><asp:Label ID="lb28" runat="server" /></td></tr>
                <tr><td>Request.Path</td><td><asp:Label ID="lb29" runat="server" /></td></tr>
                <tr><td>Request.PhysicalApplicationPath</td><td><asp:Label ID="lb30" runat="server" /></td></tr>
                <tr><td>Request.PhysicalPath</td><td><asp:Label ID="lb31" runat="server" /></td></tr>
                <tr><td>Request.Path</td><td><asp:Label ID="lb32" runat="server" /></td></tr>
                <tr><td>Request.UserHostAddress</td><td><asp:Label ID="lb33" runat="server" /></td></tr>
                <tr><td>DomainName</td><td><asp:Label ID="lb34" runat="server" /></td></tr>
                <tr><td>UrlReferrer</td><td><asp:Label ID="lb35" runat="server" /></td></tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
