// Stand-in for the PRIDEMEX licence-key server (PRIDEMEX.Windows.Service.PRIDEMEXGeralService),
// a host these machines lack. Written from its caller, 033's Registro: it always refuses, giving
// back no key, so Registro's server check fails as it does when the service cannot be reached.
namespace PRIDEMEX.Windows.Service
{
    public class PRIDEMEXGeralService
    {
        /// <summary>
        /// The activation key of the client's server: none.
        /// </summary>
        public string RetornarChaveServidor(int cdCliente)
        {
            return null;
        }

        /// <summary>
        /// The master server's "host|PRIDEMEX|ip|key": none.
        /// </summary>
        public string RetornarChaveServidorMaster()
        {
            return null;
        }
    }
}
