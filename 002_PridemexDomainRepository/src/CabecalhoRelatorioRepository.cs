/*
 * Reads and saves the report header for one EnumSistema, keeping one stored row per system. Obter
 * falls back to an unsaved header with IsExibeUsuario true when no row matches. Salvar uses that
 * result to choose between updating the stored row and saving the given one. It then publishes the
 * values either to the singleton or to the global store, depending on the dontUseSession setting.
 */
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using System.Configuration;

namespace Pridemex.Domain.Repository
{
    public class CabecalhoRelatorioRepository : EntityRepository<CabecalhoRelatorio>, ICabecalhoRelatorioRepository
    {
        public CabecalhoRelatorio Obter(EnumSistema sistema)
        {
            return Query(x => x.Sistema == sistema).FirstOrDefault(new CabecalhoRelatorio { Sistema = sistema, IsExibeUsuario = true });
        }

        public override int Salvar(CabecalhoRelatorio e)
        {
            var oldEntity = Obter(e.Sistema);
            // A stored row has Id above zero. Its four editable fields are overwritten so that row
            // is updated, rather than a second row being added for the same system.
            if(oldEntity.Id > 0)
            {
                oldEntity.ValorCampo1 = e.ValorCampo1;
                oldEntity.ValorCampo2 = e.ValorCampo2;
                oldEntity.ValorCampo3 = e.ValorCampo3;
                oldEntity.IsExibeUsuario = e.IsExibeUsuario;
            }
            else
            {
                oldEntity = e;
            }
            int idReturn = base.Salvar(oldEntity);
            if (ConfigurationManager.AppSettings["dontUseSession"].AsBoolean())
                Singleton<IReportHeaderFields>.SetInstance(e);
            else
            {
                GlobalHelper.TrySetValue("ReportField_1", oldEntity.ValorCampo1);
                GlobalHelper.TrySetValue("ReportField_2", oldEntity.ValorCampo2);
                GlobalHelper.TrySetValue("ReportField_3", oldEntity.ValorCampo3);
                GlobalHelper.TrySetValue("ReportUserName", oldEntity.IsExibeUsuario);
            }
            return idReturn;
        }
    }
}
