namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Evento disparado na impressão de cada página do relatório.
    /// </summary>
    public delegate void PrintingOnPageEventHandler(object sender, PrintingOnPageEventArgs e);
}
