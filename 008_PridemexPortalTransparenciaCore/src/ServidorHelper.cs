/*
 * Builds SqlConnection objects either from a stored server record, selected by server type and
 * fiscal year, or from explicit parameters. Both overloads return the connection unopened, so the
 * caller opens and disposes it.
 */
using System.Linq;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.NewFramework;
using System.Data.SqlClient;

namespace Pridemex.PortalTransparencia.Core
{
    public static class ServidorHelper
    {
        public static SqlConnection ObterConexao( EnumTipoServidor tipo, int? exercicio = null)
        {
            IServidorRepository servidorRepository = IoC.TryResolve<IServidorRepository>();
            Servidor servidor = servidorRepository.ObterPorTipo(tipo);
            // Takes the first bank whose Exercicio equals the argument. With no match, banco is
            // null and reading banco.Nome on the next statement throws NullReferenceException.
            BancoDados banco = servidor.Bancos.FirstOrDefault(x => x.Exercicio == exercicio);

            SqlConnection con = new SqlConnection();
            con.ConnectionString = string.Format("SERVER={0};DATABASE={1};USER ID={2};PASSWORD={3}", servidor.Nome,banco.Nome,servidor.Usuario,servidor.Senha);

            return con;
        }
        public static SqlConnection ObterConexao(string servidor, bool autWindows, string bancoDados, string usuario, string senha)
        {

            SqlConnection con = new SqlConnection();
            // With autWindows true, only the server and SSPI integrated security go into the
            // string. bancoDados, usuario and senha are ignored, and no database is named.
            con.ConnectionString = autWindows == false ? string.Format("SERVER={0};DATABASE={1};USER ID={2};PASSWORD={3}", servidor, bancoDados, usuario, senha) : string.Format("DATA SOURCE={0};INTEGRATED SECURITY=SSPI;", servidor);
            return con;
        }

    }
}
