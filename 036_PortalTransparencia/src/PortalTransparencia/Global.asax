<%@ Application Language="C#" Inherits="PortalTransparencia.Global" %>
