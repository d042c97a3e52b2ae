/*
 * Base for table controllers that list all rows or fetch one by primary key through a new
 * TransBase<T> per call, returning null or default(T) on failure and copying the transaction's
 * Message into _mMsg.
 */
namespace Pridemex.Framework.Core
{
    using Pridemex.Framework.Core.Main;
    using System;
    using System.Collections.Generic;
    using System.Web;

    public abstract class TableBase<T> : clsController
    {
        protected TableBase()
        {
        }

        public List<T> Listar()
        {
            TransBase<T> _mTableBase = new TransBase<T>();
            List<T> lista = null;

            try
            {
                lista = _mTableBase.Listar();
            }
            catch (Exception)
            {

                // The exception is not rethrown, so callers must check for a null result and read
                // the message.
                _mMsg = _mTableBase.Message;

            }
           

            return lista;
        }

        public T Obter(int chavePrimaria)
        {
            TransBase<T> _mTableBase = new TransBase<T>();

            T item = default(T);

            try
            {
              item = _mTableBase.Obter(chavePrimaria);
            }
            catch (Exception)
            {
                
                _mMsg = _mTableBase.Message;
            }

            return item;
        }

    }
}
