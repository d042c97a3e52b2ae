using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Web;

[assembly: ListenerBehaviorAttribute(InterceptLoggingBag = true, TrackAccessForLoggingProperties = true, TrackAccessForLoggingPropertiesIgnoredValues = new object[] {
    null}, TrackChangeForLoggingProperties = true, TrackChangeForLoggingPropertiesIgnoredValues = new object[] {
    null}, PropertiesToHide = new string[] {
    "Senha", "SenhaNova", "SenhaAnterior"}, IgnoredProperties = new string[] {
    "Registro", "Exception", "EntityKey"})]
[assembly: AssemblyTitle("Pridemex.Domain.Web")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("Pridemex.Domain.Web")]
[assembly: AssemblyCopyright("Copyright ©  2011")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.42.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
