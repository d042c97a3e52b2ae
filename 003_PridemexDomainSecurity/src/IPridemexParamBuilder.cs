/*
 * Builder for a client's parameters: validates them, reads and writes them, registers, and applies
 * a license. Outcomes are collected through IResultBag.
 */
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Security
{
    public interface IPridemexParamBuilder : IBusiness, IResultBag<Result>
    {
        bool IsLog
        {
            get;
            set;
        }

        bool Validar();
        bool ValidarSistema(string sistema);
        PridemexParam Ler();
        void Gravar(PridemexParam param);
        string Registrar();
        void Licenciar(string keyB);
    }
}
