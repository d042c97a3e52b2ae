<%@ Application Language="C#" CodeBehind="Global.asax.cs" Inherits="Pridemex.PortalTransparencia.Web.Global" %>
