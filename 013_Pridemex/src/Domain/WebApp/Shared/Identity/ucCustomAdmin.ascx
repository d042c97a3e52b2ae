<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ucCustomAdmin.aspx.cs" Inherits="Pridemex.Domain.WebApp.Shared.Identity.ucCustomAdmin" %>
