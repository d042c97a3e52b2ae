<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ucLogin.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Identity.ucLogin" %>
