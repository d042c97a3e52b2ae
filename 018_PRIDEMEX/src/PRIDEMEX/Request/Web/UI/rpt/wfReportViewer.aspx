<%@ Page Language="C#" MasterPageFile="~/MasterPages/DefaultReport.Master" Inherits="Pridemex.Request.Web.UI.rpt.wfReportViewer" %>
<%@ Register TagPrefix="dxxr" Namespace="DevExpress.XtraReports.Web" Assembly="DevExpress.XtraReports" %>
<asp:Content ContentPlaceHolderID="ConteudoReport" runat="server">
    <dxxr:ReportToolbar ID="rtMain" runat="server" ReportViewerID="rvMain" />
    <dxxr:ReportViewer ID="rvMain" runat="server" OnCacheReportDocument="rvMain_CacheReportDocument" />
    <dxxr:ReportToolbar ID="rtFooter" runat="server" ReportViewerID="rvMain" />
</asp:Content>
