using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa uma fonte de dados para os controles.
    /// </summary>
    public class CustomDataSource : ICustomDataSource<object>
    {
        /// <summary>
        /// Left null by the parameterless constructor.
        /// </summary>
        private readonly Type _type;

        private Object _genericDataSource;

        public CustomDataSource()
        {
            // The parameterless path wraps an object-typed source built with no list, so Insert,
            // Delete and Update fall back to the empty-handler results.
            _genericDataSource = new CustomDataSource<object>();
        }

        public CustomDataSource(Type type, IList source)
        {
            // The plain IList is wrapped in a BindingList of the given type, so its items must be
            // of that type or the reflective constructor fails.
            var bindingList = Reflector.CreateGenericTypeInstance
                <IBindingList>
                (typeof(BindingList<>), type.IntoArray(), source);

            _type = type;
            // The generic source is built by reflection, so calls below reach it by method name
            // and not by type.
            _genericDataSource = Reflector.CreateGenericTypeInstance
                (typeof(CustomDataSource<>), _type.IntoArray(), bindingList);
        }
        
        public CustomDataSource(Type type, IBindingList source)
        {
            _type = type;
            _genericDataSource = Reflector.CreateGenericTypeInstance
                (typeof(CustomDataSource<>), _type.IntoArray(), source);
        }

        /// <summary>
        /// Obtém o tipo da fonte de dados genérica.
        /// </summary>
        protected Type Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Obtém a fonte de dados genérica.
        /// </summary>
        protected object GenericDataSource
        {
            get { return _genericDataSource; }
        }
        
        /// <summary>
        /// Representa o método responsável por definir o generic handler para inserir um objeto.
        /// </summary>
        /// <param name="item">Objeto a ser inserido.</param>
        /// <returns>Script resultante da operação.</returns>
        public string Insert(object item)
        {
            // Dispatched by name to CustomDataSource<T>.Insert; the item must be of the type given
            // to the constructor.
            return Reflector.InvokeMethod(_genericDataSource, "Insert",
                item).AsString();
        }

        /// <summary>
        /// Representa o método responsável por definir o generic handler para deletar um objeto.
        /// </summary>
        /// <param name="item">Objeto a ser deletado.</param>
        public void Delete(object item)
        {
            Reflector.InvokeMethod(_genericDataSource, "Delete",
                item);
        }

        /// <summary>
        /// Representa o método responsável por definir o generic handler para atualizar um objeto.
        /// </summary>
        /// <param name="item">Objeto a ser atualizado.</param>
        public void Update(object item)
        {
            Reflector.InvokeMethod(_genericDataSource, "Update",
                item);
        }
        /// <summary>
        /// Representa o método responsável por retornar a collection de dados da fonte de dados.
        /// </summary>
        /// <returns>Collection de dados.</returns>
        public IEnumerable Select()
        {
            // Returns null when the generic Select returns something that is not IEnumerable or
            // returns null.
            return Reflector.InvokeMethod(_genericDataSource, "Select")
                as IEnumerable; ;
        }
    }

    /// <summary>
    /// Representa uma fonte de dados para os controles.
    /// </summary>
    /// <typeparam name="T">The Type object.</typeparam>
    public class CustomDataSource<T> : ICustomDataSource<T>
    {
        private BindingList<T> _source;
        private IDataSourceHandler<T> _handler;

        /// <summary>
        /// Construtor da classe CustomDataSource.
        /// </summary>
        public CustomDataSource()
        {
        }

        /// <summary>
        /// Construtor da classe CustomDataSource.
        /// </summary>
        /// <param name="source">The Collection value.</param>
        public CustomDataSource(IList<T> source)
        {
            Check.NotNull(source, "source");
            // The BindingList wraps the given list rather than copying it, so changes show in
            // both.
            _source = new BindingList<T>(source);
            // The handler comes from the container; if none resolves, every operation below does
            // nothing or returns empty/null.
            _handler = IoC.Resolve<IGenericSourceHandler<T>>();
        }

        /// <summary>
        /// Construtor da classe CustomDataSource.
        /// </summary>
        /// <param name="source">The Collection value.</param>
        public CustomDataSource(BindingList<T> source)
        {
            Check.NotNull(source, "source");
            _source = source;
            _handler = IoC.Resolve<IGenericSourceHandler<T>>();
        }

        /// <summary>
        /// Obtém a fonte de dados.
        /// </summary>
        public IEnumerable DataSource
        {
            get { return _source; }
            // The cast throws InvalidCastException for any value that is not a BindingList<T>.
            set { _source = (BindingList<T>)value; }
        }

        /// <summary>
        /// Obtém a lista de dados da fonte de dados.
        /// </summary>
        protected BindingList<T> Source
        {
            get { return _source; }
        }

        /// <summary>
        /// Obtém os métodos de manipulação para a fonte de dados.
        /// </summary>
        protected IDataSourceHandler<T> Handler
        {
            get { return _handler; }
        }

        /// <summary>
        /// Representa o método responsável por definir o generic handler para inserir um objeto.
        /// </summary>
        /// <param name="item">Objeto a ser inserido.</param>
        /// <returns>Script resultante da operação.</returns>
        public virtual string Insert(T item)
        {
            // An empty string signals that no handler was available.
            return Handler.IsNotNull() ? Handler.Insert(Source, item).AsString() : string.Empty;
        }

        /// <summary>
        /// Representa o método responsável por definir o generic handler para deletar um objeto.
        /// </summary>
        /// <param name="item">Objeto a ser deletado.</param>
        public virtual void Delete(T item)
        {
            if (Handler.IsNotNull())
            {
                Handler.Delete(Source, item);
            }
        }

        /// <summary>
        /// Representa o método responsável por definir o generic handler para atualizar um objeto.
        /// </summary>
        /// <param name="item">Objeto a ser atualizado.</param>
        public virtual void Update(T item)
        {
            if (Handler.IsNotNull())
            {
                Handler.Update(Source, item);
            }
        }

        /// <summary>
        /// Representa o método responsável por retornar a lista de dados da fonte de dados.
        /// </summary>
        /// <returns>Lista de dados.</returns>
        public virtual IEnumerable Select()
        {
            // Null, not an empty sequence, when there is no handler.
            return Handler.IsNotNull() ? Handler.Select(Source) : null;
        }
    }
}
