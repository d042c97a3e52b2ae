/*
 * Fixed company identity data kept as compile-time constants (legal name, CNPJ, logo path, postal
 * address, phone, email and website) for places where the application shows its own details.
 */
namespace Pridemex.Domain.Core
{
    public static class Company
    {
         public const string Name = "EMPRESA EXEMPLO SISTEMAS S.A.";
         public const string CNPJ = "00.000.000/0000-00";
         public const string Logo = "~/UI/img/logo.png";
         public const string Address = "RUA EXEMPLO, 100 - CENTRO - CIDADE/UF";
         public const string Phone = "(000) 0000-0000";
         public const string Email = "contato@empresa.example";
         public const string Website = "www.empresa.example";
    }
}
