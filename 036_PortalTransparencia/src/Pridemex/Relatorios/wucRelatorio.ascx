<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="wucRelatorio.ascx.cs" Inherits="PRIDEMEX.Relatorios.wucRelatorio" %>
<dxr:ReportToolbar ID="ReportToolbar1" runat="server" ReportViewerID="repView" />
<dxr:ReportViewer ID="repView" runat="server" />
