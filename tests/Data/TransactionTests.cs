using System;
using System.Collections.Generic;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web;
using Xunit;

namespace Pridemex.Tests.Data
{
    /// <summary>
    /// A [TransactionScope] business method that fails half-way: PTArquivoBusiness.Transferir moves
    /// each file to the new folder and logs it; a file that no longer exists makes it fail after the
    /// first file has been moved. The scope does not undo the first move: PortalTransparenciaEntities
    /// appends Enlist=false to its connection, so EF6 saves (each SaveChanges in its own local
    /// transaction) never join the ambient transaction. (Under Mono 6.8 an enlisted SqlConnection
    /// would not help either: System.Transactions rolls back or commits the work but then throws
    /// from TransactionScope.Dispose, ObjectDisposedException / TransactionAbortedException.)
    /// </summary>
    [Collection("Site data")]
    public class TransactionTests
    {
        [Fact]
        public void AFailedTransferReportsTheErrorButKeepsWhatItMovedBeforeIt()
        {
            DataSite.Run(typeof(TransactionTests), nameof(FailedTransferInSite));
        }

        public static void FailedTransferInSite()
        {
            var bus = IoC.Resolve<IPTArquivoBusiness>();
            var tag = Guid.NewGuid().ToString("N");
            var from = new PTArquivo { Nome = "Origem " + tag, IdTela = 7, Ordem = 1, IsExibir = true };
            var to = new PTArquivo { Nome = "Destino " + tag, IdTela = 7, Ordem = 2, IsExibir = true };
            bus.Salvar(from);
            bus.Salvar(to);
            var file = new PTArquivo { Nome = "relatorio-" + tag + ".pdf", IdTela = 7, IdPai = from.Id, IsDados = true, Dados = new byte[] { 37, 80, 68, 70, 0, 255 }, IsExibir = true, Ordem = 1 };
            bus.Salvar(file);
            try
            {
                var facade = FacadeFactory.Current.GetPTArquivo();
                facade.Transferir(to.Id, new List<PTArquivo> { new PTArquivo { Id = file.Id }, new PTArquivo { Id = int.MaxValue } });

                Assert.False(facade.Resultado.IsSucesso);
                Assert.IsType<NullReferenceException>(Assert.Single(facade.Resultado.GetMensagens()).Erro);
                Assert.Equal(to.Id, DataSite.Scalar<int?>("PortalTransparencia", "SELECT IdPai FROM PTArqu WHERE IdArqu = @id", new { id = file.Id }));
                Assert.Equal(new byte[] { 37, 80, 68, 70, 0, 255 }, bus.Obter(file.Id).Dados);
                Assert.Equal(1, DataSite.Scalar<int>("PortalTransparencia", "SELECT COUNT(*) FROM PTLog WHERE NomTabela = 'PTArqu' AND IdRegistro = @id AND DesEvento = 'Transferido'", new { id = file.Id }));
            }
            finally
            {
                DataSite.Execute("PortalTransparencia", "DELETE FROM PTArqu WHERE IdArqu IN (@a, @b, @c)", new { a = file.Id, b = from.Id, c = to.Id });
                DataSite.Execute("PortalTransparencia", "DELETE FROM PTLog WHERE NomTabela = 'PTArqu' AND IdRegistro = @id", new { id = file.Id });
            }
        }
    }
}
