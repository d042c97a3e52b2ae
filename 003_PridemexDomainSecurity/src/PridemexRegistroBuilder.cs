namespace Pridemex.Domain.Security
{
    /// <summary>
    /// Reads and writes the client's registration key in the store of the given type (Windows
    /// registry or file).
    /// </summary>
    public class PridemexRegistroBuilder : IPridemexRegistroBuilder
    {
        private readonly IPridemexRegistroBuilder _builder;

        public PridemexRegistroBuilder(EnumPridemexRegistroType tipo, string codCliente)
        {
            _builder = tipo == EnumPridemexRegistroType.File
                ? (IPridemexRegistroBuilder)new PridemexRegistroArquivo(codCliente)
                : new PridemexRegistroWindows(codCliente);
        }

        public PridemexChave ObterChave()
        {
            return _builder.ObterChave();
        }

        public void GravarChave(PridemexChave chave)
        {
            _builder.GravarChave(chave);
        }
    }
}
