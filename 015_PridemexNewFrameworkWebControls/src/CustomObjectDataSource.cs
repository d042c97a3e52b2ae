using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Web.UI.WebControls;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa um ObjectDataSource alterado para o padrão do sistema.
    /// </summary>
    public class CustomObjectDataSource : ObjectDataSource
    {
        #region Eventos

        /// <summary>
        /// Ocorre quando o controle precisa recuperar a fonte de dados.
        /// </summary>
        public event SearchEventHandler DataSearch;

        #endregion

        /// <summary>
        /// Construtor da classe CustomObjectDataSource.
        /// </summary>
        public CustomObjectDataSource()
        {
            // These names must match the public methods of CustomDataSource<T>, which is the
            // object instance supplied in ObjectCreated.
            SelectMethod = "Select";
            InsertMethod = "Insert";
            UpdateMethod = "Update";
            DeleteMethod = "Delete";
            // The data source object is replaced by a generated CustomDataSource, so
            // ObjectDataSource never constructs TypeName itself.
            ObjectCreated += customDataSource_ObjectCreated;
        }

        #region Propriedades

        private object _dataSource;

        /// <summary>
        /// Especifica a fonte de dados base do controle.
        /// </summary>
        public object DataSource
        {
            get
            {
                // Reading the property raises DataSearch once if no data is cached yet; after that
                // the cached value is returned.
                RaiseDataSearch(false);
                return _dataSource;
            }
            set
            {
                _dataSource = value;
            }
        }

        #endregion

        #region Eventos Methods

        /// <summary>
        /// OnInit.
        /// </summary>
        /// <param name="e">EventArgs.</param>
        protected override void OnInit(EventArgs e)
        {
            // Type names and update parameters must be set before the base init, because
            // ObjectDataSource resolves its types from them.
            SetProperties();
            base.OnInit(e);
        }

        /// <summary>
        /// Chama metodo base completando os atributos da fonte de dados
        /// e vinculando o parent e a fonte de dados do controle.
        /// </summary>
        public override void DataBind()
        {
            // An explicit DataBind always searches again and refreshes the cached data.
            RaiseDataSearch(true);
            base.DataBind();
        }

        /// <summary>
        /// Invoca o evento DataSearch e populda o DataSource do evento
        /// no objeto e o define como instancia do objeto.
        /// </summary>
        /// <param name="sender">The object type.</param>
        /// <param name="e">The used EventArgs.</param>
        protected void customDataSource_ObjectCreated(object sender, ObjectDataSourceEventArgs e)
        {
            RaiseDataSearch(false);
            e.ObjectInstance = GetCustomDataSource();
        }

        #endregion

        #region Métodos Auxiliares

        /// <summary>
        /// Invoca o evento DataSearch e obtém os dados a partir do objeto.
        /// </summary>
        /// <param name="bind">Indica se força a busca de dados.</param>
        protected void RaiseDataSearch(bool bind)
        {
            // With bind false, the search runs only while the cache is empty, so a handler
            // returning null is called again on each read.
            if (bind || _dataSource.IsNull())
            {
                var args = new SearchEventArgs();
                RaiseDataSearch(args);
                _dataSource = args.DataSource;
            }
        }

        private void RaiseDataSearch(SearchEventArgs e)
        {
            if (DataSearch.IsNotNull()) { DataSearch(this, e); }
        }

        /// <summary>
        /// Obtém os parametros de atualização dos atributos da fonte de dados.
        /// </summary>
        public void SetProperties()
        {
            DataObjectTypeName = GetObjectTypeName();
            TypeName = GetDataSourceTypeName();

            // GetObjectType returns null when neither DataObjectTypeName nor the data source gives
            // a type, and then no update parameter is added.
            PropertyInfo[] properties = GetObjectType()?.GetProperties();
            if (properties.IsNotNull())
            {
                foreach (var p in properties)
                {
                    // Only writable value-type properties become update parameters; reference-type
                    // properties are left out.
                    if (p.CanWrite && TypeExtensions.IsValueType(p.PropertyType))
                    {
                        UpdateParameters.Add(new Parameter(p.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Obtém o nome do tipo do objeto.
        /// </summary>
        protected string GetObjectTypeName()
        {
            // An explicit DataObjectTypeName wins; otherwise the element type of the searched data
            // is used.
            return DataObjectTypeName.IsNotEmpty() ?
                DataObjectTypeName : DataSource.TryGetElementType()?.AssemblyQualifiedName;
        }

        /// <summary>
        /// Obtém o tipo do objeto.
        /// </summary>
        protected Type GetObjectType()
        {
            Type type = null;
            if (DataObjectTypeName.IsNotEmpty())
            {
                type = Reflector.GetType(DataObjectTypeName);
            }

            return type ?? DataSource.TryGetElementType();            
        }

        /// <summary>
        /// Obtém o nome do tipo da fonte de dados do objeto.
        /// </summary>
        protected string GetDataSourceTypeName()
        {
            var source = GetCustomDataSource();
            // Falls back to the TypeName already set when no type could be worked out.
            return source.IsNotNull() ? source.GetType().AssemblyQualifiedName : TypeName;
        }

        /// <summary>
        /// Obtém a fonte de dados gerenciada dos controles.
        /// </summary>
        protected object GetCustomDataSource()
        {
            object result = null;
            Type type = GetObjectType();

            if (type.IsNotNull())
            {
                // Existing data is copied into a typed BindingList; with no data, an empty list of
                // that type is created so the operations still have a target.
                var obj = _dataSource.IsNotNull() ? Reflector.CreateGenericTypeInstance
                    <ICollection>(typeof(BindingList<>), type.IntoArray(), _dataSource) :
                    Reflector.CreateGenericTypeInstance
                    <ICollection>(typeof(BindingList<>), type.IntoArray());
                result = Reflector.CreateGenericTypeInstance(typeof(CustomDataSource<>), type.IntoArray(), obj);
            }
            return result;
        }

        #endregion
    }
}
