/*
 * Saves, reads, updates and deletes one record through each of two facades inside the site,
 * checking after every call that the facade recorded no error. The file-kind check also reads the
 * portal's audit log for one entry per change, in order, and then deletes those entries. The
 * holiday check finds its row by date because its save leaves the key unset.
 */
using System;
using System.Linq;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web;
using Xunit;

namespace Pridemex.Tests.Data
{
    /// <summary>
    /// EF6 through the Bootstrapper's wiring and the stand-in: save, read, update, delete.
    /// </summary>
    [Collection("Site data")]
    public class RoundTripTests
    {
        [Fact]
        public void AFileKindIsSavedReadUpdatedAndDeletedWithItsLog()
        {
            DataSite.Run(typeof(RoundTripTests), nameof(FileKindInSite));
        }

        [Fact]
        public void AHolidayIsSavedReadUpdatedAndDeleted()
        {
            DataSite.Run(typeof(RoundTripTests), nameof(HolidayInSite));
        }

        public static void FileKindInSite()
        {
            var facade = FacadeFactory.Current.GetTipoArquivo();
            // The GUID suffix keeps the name unique, so rows from other runs never match this
            // record.
            var kind = new TipoArquivo { DesTipoArquivo = "Balancetes " + Guid.NewGuid().ToString("N"), IdTela = 4, NumOrdem = 3, IsFixo = true };

            facade.Salvar(kind);
            DataSite.Succeeded(facade);
            // The save writes the generated key back into the same object, and every later call
            // uses that key.
            Assert.True(kind.Id > 0);
            var read = facade.Obter(kind.Id);
            Assert.Equal(kind.DesTipoArquivo, read.DesTipoArquivo);
            Assert.Equal(4, read.IdTela);
            Assert.Equal(3, read.NumOrdem);
            Assert.True(read.IsFixo);
            Assert.Contains(facade.ListarPorTela(4), x => x.Id == kind.Id);

            read.DesTipoArquivo += " (revisado)";
            read.IsFixo = false;
            // Saving an object whose Id is already set updates it in place, and the Id must stay
            // the same.
            facade.Salvar(read);
            DataSite.Succeeded(facade);
            Assert.Equal(kind.Id, read.Id);
            var updated = facade.Obter(kind.Id);
            Assert.EndsWith(" (revisado)", updated.DesTipoArquivo);
            Assert.False(updated.IsFixo);

            facade.Excluir(kind.Id);
            DataSite.Succeeded(facade);
            // After the delete, Obter answers null rather than failing.
            Assert.Null(facade.Obter(kind.Id));
            // each change wrote its line in the portal's audit log (PTLog), through the same wiring
            var events = DataSite.Query<string>("PortalTransparencia",
                "SELECT DesEvento FROM PTLog WHERE NomTabela = @tabela AND IdRegistro = @id ORDER BY IdLog",
                new { tabela = EnumTabela.TipoArquivo.ToString(), id = kind.Id });
            Assert.Equal(new[] { "Inseriu", "Modificou", "Excluiu" }, events);
            // The log rows are removed by table name and record key, since the record itself is
            // already gone.
            DataSite.Execute("PortalTransparencia", "DELETE FROM PTLog WHERE NomTabela = @tabela AND IdRegistro = @id", new { tabela = EnumTabela.TipoArquivo.ToString(), id = kind.Id });
        }

        public static void HolidayInSite()
        {
            var facade = DomainFactory.Current.GetDataEspecial();
            var day = new DateTime(2031, 11, 20);
            // The GUID in the name lets Single pick this holiday out of any others on the same
            // date.
            var holiday = new DataEspecial { Nome = "Consciência Negra " + Guid.NewGuid().ToString("N"), Descricao = "feriado municipal", HoraInicio = day, Tipo = EnumTipoDataEspecial.Municipal };

            facade.Salvar(holiday);
            DataSite.Succeeded(facade);
            // the domain's save does not write the new key back: the holiday is found by its date
            var read = facade.ListarPorData(day).Single(x => x.Nome == holiday.Nome);
            Assert.Equal(day, read.HoraInicio);
            Assert.Null(read.HoraFim);
            // Obter, called with the key found through the list, must return the same holiday with
            // its type.
            Assert.Equal(EnumTipoDataEspecial.Municipal, facade.Obter(read.Id).Tipo);

            read.HoraFim = day.AddHours(12);
            read.Descricao = "ponto facultativo à tarde";
            facade.Salvar(read);
            DataSite.Succeeded(facade);
            var updated = facade.Obter(read.Id);
            // HoraFim was null at insert, so this shows that an update can fill a column left
            // empty.
            Assert.Equal(day.AddHours(12), updated.HoraFim);
            Assert.Equal("ponto facultativo à tarde", updated.Descricao);
            Assert.Equal(holiday.Nome, updated.Nome);

            facade.Excluir(read.Id);
            DataSite.Succeeded(facade);
            Assert.Null(facade.Obter(read.Id));
            Assert.DoesNotContain(facade.ListarPorData(day), x => x.Nome == holiday.Nome);
            // the holiday page's filter left empty asks for DateTime.MinValue (datetime2 0001-01-01)
            Assert.Empty(facade.ListarPorData(DateTime.MinValue));
            DataSite.Succeeded(facade);
        }
    }
}
