/*
 * Declares an empty class and NotaEmpenho, a plain holder for one item line whose fields are text
 * except for the decimal total.
 */
namespace PortalTransparencia
{
    using System.Web;

    public class Class1
    {
    }

    public class NotaEmpenho
    {
        public string item { get; set; }
        public string codigo { get; set; }
        public string quantidade { get; set; }
        public string unidade { get; set; }
        public string descricao { get; set; }
        public string valorUnitario { get; set; }
        public decimal valorTotal { get; set; }


        public NotaEmpenho()
        {



        }
    }
}
