/*
 * Holds four settable string properties for ICustomer and has no logic.
 */
namespace Pridemex.Foundation.Core
{
    public class Customer : ICustomer
    {
        public string Nome { get; set; }
        public string CNPJ { get; set; }
        public string LogoUrl { get; set; }
        public string Endereco { get; set; }
    }
}
