using System.Reflection;
using System.Runtime.InteropServices;


// Geral sobre informações do assembly são controlados através do seguinte 
// conjunto de atributos. Altere esses valores de atributo para modificar as informações
// associadas com um assembly.
[assembly: AssemblyTitle("Pridemex.PortalTransparencia.Business")]
[assembly: AssemblyDescription("Projeto de Business da Pridemex.PortalTransparencia")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Pridemex")]
[assembly: AssemblyProduct("Pridemex.PortalTransparencia.Business")]
[assembly: AssemblyCopyright("Copyright © Pridemex Sistemas 2012")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// A configuração a seguir faz com que os tipos dentro desse assembly não sejam visíveis
// ao COM caso um tipo seja referenciado de um assembly COM.
// Defina ComVisible como true em um tipo para torná-lo visível ao COM.
[assembly: ComVisible(false)]

// Se o projeto for exposto ao COM, o GUID a seguir será usado como a ID da biblioteca de tipos
[assembly: Guid("d8a39034-259a-4e61-807c-2e58ada1ee8c")]

// Informações da versão de um assembly são constituídas pelos quatro valores a seguir:
//
//      Versão Principal
//      Versão Secundária 
//      Número da Versão
//      Revisão
//
// Você pode especificar todos os valores ou definir como padrão os números de Revisão e Versão 
// usando o '*' como mostrado abaixo:
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.1.0")]
