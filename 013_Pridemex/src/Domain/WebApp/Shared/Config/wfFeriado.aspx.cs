/*
 * Shows a calendar whose days are colored by the type of special date that falls on them. On the
 * first request the list of all special dates is loaded once and kept in ViewState. That list
 * drives three things: cell coloring, the popup grid for a clicked day, and the check of whether a
 * clicked day has any entry.
 */
using System;
using System.Drawing;
using System.Linq;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Foundation.Core;
using System.Collections.Generic;

namespace Pridemex.Domain.WebApp.Shared.Config
{
    public partial class wfFeriado : MainPage
    {
        #region Propriedades

        /// <summary>
        /// The getter returns a new empty list when nothing is stored, so callers need no null
        /// check. Whatever is assigned must be serializable, because it is stored in ViewState.
        /// </summary>
        public IList<DataEspecial> DatasEspeciais
        {
            get
            {
                var lista = (IList<DataEspecial>)ViewState["DatasEspeciais"];
                return lista.IsNotNull() ? lista : (new List<DataEspecial>());
            }
            set
            {
                ViewState["DatasEspeciais"] = value;
            }
        }
        #endregion

        #region Métodos
        private void Carregar()
        {
            var facade = DomainFactory.Current.GetDataEspecial();
            DatasEspeciais = facade.Listar();
            ExibeMensagem(facade.Resultado, false);
        }
        #endregion

        #region Eventos

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Sets the calendar's starting selection before the first load.
                cldDatasEspeciais.SelectedDate = NewFramework.DateHelper.NowBase.GetFirstDayOfYear();
                Carregar();

                // These legend colors repeat the ones used in cldDatasEspeciais_DayCellPrepared;
                // the two must change together.
                lgdFederal.BackColor = Color.Red;
                lgdEstadual.BackColor = Color.Orange;
                lgdMunucipal.BackColor = Color.Blue;
                lgdFatultativo.BackColor = Color.Yellow;
            }
        }

        protected void cldDatasEspeciais_DayCellPrepared(object sender, DevExpress.Web.ASPxEditors.CalendarDayCellPreparedEventArgs e)
        {
            // Days are matched by the date part of HoraInicio only. When several entries share a
            // day, sorting by Tipo makes the lowest enum value decide the color.
            var dataEspecial = DatasEspeciais.OrderBy(x => x.Tipo).GetFirstItem(x => x.HoraInicio.Date == e.Date);

            if (dataEspecial.IsNotNull())
            {

                switch (dataEspecial.Tipo)
                {
                    case EnumTipoDataEspecial.Federal:
                        e.Cell.BackColor = Color.Red;
                        e.Cell.ForeColor = Color.White;
                        break;

                    case EnumTipoDataEspecial.Estadual:
                        e.Cell.BackColor = Color.Orange;
                        e.Cell.ForeColor = Color.White;
                        break;

                    case EnumTipoDataEspecial.Municipal:
                        e.Cell.BackColor = Color.Blue;
                        e.Cell.ForeColor = Color.White;
                        break;

                    // Facultativo keeps the default text color. Types not listed leave the cell
                    // unstyled.
                    case EnumTipoDataEspecial.Facultativo:
                        e.Cell.BackColor = Color.Yellow;
                        break;
                }
            }
        }

        protected void grvConsulta_DataSearch(object sender, SearchEventArgs e)
        {
            var data = cldDatasEspeciais.SelectedDate;
            e.DataSource = DatasEspeciais.GetItemsWhere(x => x.HoraInicio.Date == data);
        }

        protected void cldDatasEspeciais_ValueChanged(object sender, EventArgs e)
        {
            // DataBind runs grvConsulta_DataSearch, which reads SelectedDate, so the grid is bound
            // before the selection is reset to MinValue. Days without an entry open no popup.
            var especiais = DatasEspeciais.GetFirstItem(x => x.HoraInicio.Date == cldDatasEspeciais.SelectedDate);
            if (especiais.IsNotEmpty())
            {
                popUpConsulta.ShowOnPageLoad = true;
                grvConsulta.DataBind();
                cldDatasEspeciais.SelectedDate = DateTime.MinValue;
            }
        }
        #endregion
    }
}
