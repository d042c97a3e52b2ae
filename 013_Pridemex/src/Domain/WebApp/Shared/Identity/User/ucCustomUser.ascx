<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ucCustomUser.ascx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Identity.User.ucCustomUser" %>
