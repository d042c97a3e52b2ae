using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridLookup;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa uma lista suspensa do ASPxGridLookup alterada para o padrão do sistema.
    /// </summary>
    public class GridLookup : ASPxGridLookup
    {
        /// <summary>
        /// Ocorre quando o controle precisa recuperar a fonte de dados.
        /// </summary>
        public event SearchEventHandler DataSearch;

        /// <summary>
        /// Ocorre quando o valor da lookup é alterado.
        /// </summary>
        public event MultiSelectedEventHandler DataSelected;

        #region Construtores

        /// <summary>
        /// Construtor da classe GridLookup.
        /// </summary>
        public GridLookup()
        {
            if (!DesignMode)
            {
                ValidationSettings.Display = Display.Static;
                InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                // Hooked in the constructor so the search runs every time the inner grid binds.
                GridView.DataBinding += GridView_DataBinding;
                ValueChanged += GridLookup_ValueChanged;
                // Goes to the view-state-backed ValueType below, which hides the base member.
                ValueType = typeof(Int32);
            }
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Especifica se o controle é requerido.
        /// </summary>
        public bool IsRequired
        {
            get { return ValidationSettings.RequiredField.IsRequired; }
            set { ValidationSettings.RequiredField.IsRequired = value; }
        }

        /// <summary>
        /// Especifica o grupo ao qual o controle pertence.
        /// </summary>
        public string ValidationGroup
        {
            get { return ValidationSettings.ValidationGroup; }
            set { ValidationSettings.ValidationGroup = value; }
        }

        /// <summary>
        /// Especifica o tipo de valor que a lookup deve retornar.
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        [TypeConverter(typeof(ListEditValueTypeTypeConverter))]
        public Type ValueType
        {
            // Hides the base ValueType and stores it in view state; returns null when it was never
            // set.
            get { return ViewState["ValueType"].CastAs<Type>(); }
            set { ViewState["ValueType"] = value; }
        }

        /// <summary>
        /// Especifica o tamanho do gridview interno.
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        [Localizable(true)]
        public Unit GridViewWidth
        {
            get { return ViewState["GridViewWidth"].ConvertTo<Unit>(); }
            set { ViewState["GridViewWidth"] = value; }
        }

        /// <summary>
        /// Especifica o valor selecionado no controle.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                EnsureChildControls();
                return Value;
            }
            set
            {
                EnsureChildControls();
                // The incoming value is converted to ValueType so it matches the key type of the
                // grid rows.
                Value = ConvertHelper.ConvertToType(value, ValueType);
            }
        }

        /// <summary>
        /// Especifica os valores selecionados no controle.
        /// </summary>
        public IEnumerable SelectedValues
        {
            get
            {
                EnsureChildControls();
                return GridView.GetSelectedKeys<object>().ToList();
            }
            set
            {
                EnsureChildControls();
                IEnumerable<object> list = value.ConvertAllToType(ValueType);

                // Binds the grid first when it has no data, because rows can only be checked once
                // they are loaded.
                if (GridView.DataSource.IsNull())
                {
                    GridView.DataBind();
                }

                // Clears first, so the result is exactly the given set and not added to the old
                // one.
                GridView.UncheckAll();
                GridView.CheckAll(list.ToParams());
            }
        }

        #endregion

        /// <summary>
        /// Limpa a fonte de dados da lookup.
        /// </summary>
        public void Clear()
        {
            Value = null;
            // Clears the checked rows, resets paging, focus and filter, and drops the source, so
            // the next bind starts fresh.
            this.UncheckAll();
            GridView.FocusedRowIndex = -1;
            GridView.PageIndex = 0;
            GridView.FilterExpression = string.Empty;
            DataSource = null;
        }

        /// <summary>
        /// Retorna a fonte de dados da lookup.
        /// </summary>
        /// <param name="bind">Força o recarregamento da fonte de dados.</param>
        public object GetDataSource(bool bind = true)
        {
            object result = null;

            if (DataSourceID.IsEmpty())
            {
                // With bind false, the cached DataSource is returned if one exists; otherwise the
                // search runs but its result is not stored.
                if (bind || DataSource.IsNull())
                {
                    var args = new SearchEventArgs();
                    RaiseDataSearch(args);
                    result = args.DataSource;
                }
                else
                {
                    result = DataSource;
                }
            }
            else
            {
                // A DataSourceID makes the named CustomObjectDataSource the source; the lookup's
                // own DataSearch is not used then.
                var source = Page.FindControlRecursive<CustomObjectDataSource>(DataSourceID);
                if (source.IsNotNull())
                {
                    result = source.DataSource;
                }
            }

            return result;
        }

        #region Eventos Methods

        /// <summary>
        /// Define a largura do grid e obtém a fonte de dados da lookup.
        /// </summary>
        /// <param name="sender">The object type.</param>
        /// <param name="e">The used EventsArgs.</param>
        protected void GridView_DataBinding(object sender, EventArgs e)
        {
            // The width is set before binding, so the grid opens at the right size.
            SetWidth();
            if (DataSearch.IsNotNull())
            {
                var args = new SearchEventArgs();
                RaiseDataSearch(args);
                DataSource = args.DataSource;
            }
        }

        /// <summary>
        /// Invoca o evento DataSelected com os valores selecionados na lookup.
        /// </summary>
        /// <param name="sender">The object type.</param>
        /// <param name="e">The used EventsArgs.</param>
        protected void GridLookup_ValueChanged(object sender, EventArgs e)
        {
            if (DataSelected.IsNotNull())
            {
                var list = GridView.GetSelectedKeys<object>().ToList();
                // Passes both the single value and every selected key, for single and multiple
                // selection.
                var args = new MultiSelectedEventArgs(SelectedValue, list);
                DataSelected(this, args);
            }
        }

        private void RaiseDataSearch(SearchEventArgs e)
        {
            if (DataSearch.IsNotNull()) { DataSearch(this, e); }
        }

        private void SetWidth()
        {
            Unit width = GridViewWidth;
            // With no explicit GridViewWidth, the grid takes the control's fixed width; a
            // percentage width becomes 100% of the drop-down.
            if (ObjectExtensions.IsEmpty(width))
            {
                if (Width.Type != UnitType.Percentage)
                {
                    width = Width;
                }
                else
                {
                    width = Unit.Percentage(100);
                }
            }
            GridView.Width = width;
        }

        #endregion
    }
}
