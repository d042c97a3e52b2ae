<%@ WebHandler Language="C#" Class="Pridemex.PortalTransparencia.Web.Handlers.DownloadHandler" %>
