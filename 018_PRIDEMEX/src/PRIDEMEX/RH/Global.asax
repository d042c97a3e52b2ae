<%@ Application Language="C#" Inherits="PRIDEMEX.RH.Global" %>
