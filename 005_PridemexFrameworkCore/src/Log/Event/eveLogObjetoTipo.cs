/*
 * Wraps the stored-procedure access for clsLogObjetoTipo records, with this instance serving as
 * both the record and its data gateway. Each public operation first runs fillClass on the caller's
 * object, then calls clsLogObjetoTipoTrans.sp_LogObjetoTipo with a QueryOption, this instance as
 * the parameter source and a return-type selector. Writes run inside a TransactionScope, and the
 * returned reader is closed before the scope completes. Reads return a reader, a DataSet or a
 * list, or, in load mode, copy the first row into this instance through loadRecord, which also
 * sets _mNew. The shared _mdrTemp carries the current reader between the query methods and
 * loadRecord or loadPropertys, and every catch throws whatever ErrorTrap returns.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Pridemex.Framework.Core.StructEnum;
using PRIDEMEX.General.Error.Collecion;
using Pridemex.Framework.Core.Log.Trans;
using Pridemex.Framework.Core.Log.Table;
using System.ComponentModel;
using System.Reflection;
using PRIDEMEX.General.Error;
using System.Configuration;
using System.Linq;
using System.Transactions;


namespace Pridemex.Framework.Core.Log.Event
{
    /// <summary>
    /// DataObject and the DataObjectMethod attributes expose the class and its methods to
    /// design-time data-source binding as select, insert, update and delete operations.
    /// </summary>
    [DataObject(true)]
    public class eveLogObjetoTipo : clsLogObjetoTipo
    {
		#region Variables local

		/// <summary>
		/// Reset to null at the start of getDataReader and getList, so loadRecord and loadPropertys
		/// see whatever reader the most recent query left here.
		/// </summary>
		DbDataReader _mdrTemp;

        #endregion

        #region Variables

        /// <summary>
        /// Each catch passes the exception and a method label to ErrTrap and throws the exception
        /// it returns.
        /// </summary>
        ErrorTrap _mET = new ErrorTrap(ConfigurationManager.AppSettings["PathErrorLog"]);

        #endregion

        #region Eventos

        /// <summary>
        ///  Construtor
        /// </summary>
        public eveLogObjetoTipo()
		{
        }

        /// <summary>
        ///  Salvar
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, false)] 
        public void saveRecord(clsLogObjetoTipo _acDAO)
        {

            fillClass(_acDAO);
            // In load mode the ValidadeAccount query runs loadRecord, which sets _mNew to false
            // when a row comes back and otherwise calls newRecord; the _mNew left by this step
            // picks the branch below.
            getDataReader(clsLogObjetoTipoTrans.QueryOption.ValidadeAccount, true);
            if (this._mNew == false)
            {
                // updateRecord and insertRecord run fillClass on the caller's object again, after
                // loadRecord has already run fillClass on the stored row.
                updateRecord(_acDAO);
            }
            else if (this._mNew == true)
            {
                insertRecord(_acDAO);
            }
        }


        /// <summary>
        ///  Deletar
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public void deleteRecord(clsLogObjetoTipo _acDAO)
        {

            // Failures are logged and rethrown, so the caller gets the exception.
            try
            {
                // The delete query takes its parameters from this instance, so it must be filled
                // from the caller's object first.
                fillClass(_acDAO);
                
                // Complete is reached only if the query and the Close succeed; if an exception
                // leaves the block first, disposing the scope rolls the transaction back.
                using (TransactionScope ts = new TransactionScope())
                {
                    DbDataReader xDr = getDataReader(clsLogObjetoTipoTrans.QueryOption.eoDelete, false);
                    // The reader may be null here, so it is closed only when one was returned.
                    if (xDr != null) xDr.Close();
                    ts.Complete();
                }
            }
            catch (Exception Ex)
            {
                throw (_mET.ErrTrap(Ex, "eveLogObjetoTipo.deleteRecord()"));
            }
        }

        /// <summary>
        ///  Atualizar
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public void updateRecord(clsLogObjetoTipo _acDAO)
        {

            try
            {
                fillClass(_acDAO);

                // When validation fails, nothing is written, no exception is raised, and _mMsg and
                // _mNew keep their earlier values.
                if (validateData() == true)
                {
                    //transacao
                    using (TransactionScope ts = new TransactionScope())
                    {
                        DbDataReader xDr = getDataReader(clsLogObjetoTipoTrans.QueryOption.eoUpdate, false);
                        if (xDr != null) xDr.Close();
                        ts.Complete();
                    }

                    _mMsg = "Registro gravado com sucesso!";
                    // After a successful write the instance counts as an existing record.
                    _mNew = false;
                }
            }
            catch (Exception Ex)
            {
                throw (_mET.ErrTrap(Ex, "eveLogObjetoTipo.updateRecord()"));
            }
        }

        /// <summary>
        ///  Inserir
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert, true)]
        public void insertRecord(clsLogObjetoTipo _acDAO)
        {

            
            // Like updateRecord, errors are logged and rethrown to the caller.
            try
            {
                fillClass(_acDAO);

                if (validateData() == true)
                {
                    //transacao
                    using (TransactionScope ts = new TransactionScope())
                    {
                        DbDataReader xDr = getDataReader(clsLogObjetoTipoTrans.QueryOption.eoInsert, false);
                        if (xDr != null) xDr.Close();
                        ts.Complete();
                    }

                    _mMsg = "Registro gravado com sucesso!";
                    // As in updateRecord, a successful insert marks the instance as no longer new.
                    _mNew = false;
                }
            }
            catch (Exception Ex)
            {
                throw (_mET.ErrTrap(Ex, "eveLogObjetoTipo.insertRecord()"));
            }
        }

        /// <summary>
        ///  Trazer Filtro
        /// </summary>
        public override DbDataReader getDataReader(byte _aOption, bool _aLoadRecord)
        {
            // The byte is cast straight to QueryOption, and C# does not check that the value
            // matches a defined member.
            return getDataReader((clsLogObjetoTipoTrans.QueryOption)_aOption, _aLoadRecord);
        }

        /// <summary>
        ///  Trazer Filtro
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public DbDataReader getDataReader(clsLogObjetoTipoTrans.QueryOption _aOption, bool _aLoadRecord)
        {
            // Cleared first so that a failed call leaves no stale reader for loadPropertys.
            _mdrTemp = null;
            clsLogObjetoTipoTrans xTrans = new clsLogObjetoTipoTrans(this._xCmd);

            try
            {
                _mdrTemp = (DbDataReader)xTrans.sp_LogObjetoTipo(_aOption, this, _Enums.eReturnTypes.ertDataReader);

            }
            catch (Exception Ex)
            {
                // The transaction object's message is copied before the exception is wrapped, so
                // callers can read it from _mMsg.
                _mMsg = xTrans.Message;
                throw (_mET.ErrTrap(Ex, "eveLogObjetoTipo.getDataReader(" + _aOption + ")"));
            }

            try
            {
                // In load mode the row goes into this instance, the reader is closed and disposed,
                // and null is returned, so callers read the result from the properties.
                if (_aLoadRecord == true)
                {
                    loadRecord();
                    if (_mdrTemp != null)
                    {
                        _mdrTemp.Close();
                        _mdrTemp.Dispose();
                    }
                    return null;
                }
                // retorna o dataReader
                return _mdrTemp;
            }
            catch (Exception Ex)
            {
                _mMsg = "Não foi possível carregar as propriedades";
                throw (_mET.ErrTrap(Ex, "eveLogObjetoTipo.getDataReader(" + _aOption + ")"));
            }

        }

        /// <summary>
        ///  Trazer Lista
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public Object getDataSet(clsLogObjetoTipoTrans.QueryOption _aOption)
        {
            clsLogObjetoTipoTrans xTrans = new clsLogObjetoTipoTrans(this._xCmd);

            try
            {
                return xTrans.sp_LogObjetoTipo(_aOption, this, _Enums.eReturnTypes.ertDataSet);
            }
            catch (Exception Ex)
            {
                _mMsg = xTrans.Message;
                throw _mET.ErrTrap(Ex, "eveLogObjetoTipo.getDataSet(" + _aOption + ")");
            }
        }

        /// <summary>
        ///  Trazer Lista
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public List<clsLogObjetoTipo> getList(clsLogObjetoTipoTrans.QueryOption _aOption)
        {
            _mdrTemp = null;
            clsLogObjetoTipoTrans xTrans = new clsLogObjetoTipoTrans(this._xCmd);
            List<clsLogObjetoTipo> clRetorno = new List<clsLogObjetoTipo>();

            try
            {
                _mdrTemp = (DbDataReader)xTrans.sp_LogObjetoTipo(_aOption, this, _Enums.eReturnTypes.ertDataReader);
                
            }
            catch (Exception Ex)
            {
                _mMsg = "Não foi possível carregar as propriedades";
                throw (_mET.ErrTrap(Ex, "eveLogObjetoTipo.getList(" + _aOption + ")"));
            }
                   
            // With no reader, the list holds one default clsLogObjetoTipo rather than being empty,
            // so Count is 1, not 0.
            if (_mdrTemp == null)
            {
                clRetorno.Add(new clsLogObjetoTipo());                
            }
            else
            {
                // Each row becomes one object; a three-row result gives a list of three.
                while (_mdrTemp.Read())
                {
                    try
                    {
                        clsLogObjetoTipo clItem = new clsLogObjetoTipo(_mdrTemp);
                        clRetorno.Add(clItem);
                    }
                    catch (Exception Ex)
                    {
                        _mMsg = "Não foi possível carregar as propriedades";
                        throw (_mET.ErrTrap(Ex, "eveLogObjetoTipo.getList(" + _aOption + ")"));
                    }
                }
                // The reader is closed only after every row has been read.
                _mdrTemp.Close();
            }
            return clRetorno;
        }

        #endregion

		#region loadRecord

        /// <summary>
        ///  loadRecord
        /// </summary>
        private void loadRecord()
        {
            // Only the first row is read and any further rows are ignored; an empty or missing
            // result falls through to newRecord.
            if (_mdrTemp != null && _mdrTemp.HasRows == true)
            {
                _mdrTemp.Read();
                clsLogObjetoTipo xRecord = new clsLogObjetoTipo(_mdrTemp);
                fillClass(xRecord);
                // Marks the loaded record as existing, which saveRecord uses to choose an update.
                _mNew = false;
            }
            else
                newRecord();
        }

		#endregion


        #region Fill

        /// <summary>
        ///  fillClass
        /// </summary>
        public void fillClass(clsLogObjetoTipo _acDAO)
        {
            // The caller's runtime type must expose a public getErrors method returning a
            // colError; its result replaces this instance's error collection.
            MethodInfo oMethod = _acDAO.GetType().GetMethod("getErrors");
            this._mcolError = (colError)oMethod.Invoke(_acDAO, null);
            // The two-argument overload receives the caller's object and this instance.
            fillClass(_acDAO, this);
        }

        /// <summary>
        ///  setPropertys
        /// </summary>
        public clsLogObjetoTipo setPropertys(object _oContainer)
        {
            // Builds a separate object from the container and leaves this instance unchanged.
            return new clsLogObjetoTipo(_oContainer);
        }

        /// <summary>
        ///  loadPropertys
        /// </summary>
        public void loadPropertys(object _oContainer)
        {
            // Passes the current _mdrTemp, which is null after a load-mode or failed query and
            // closed after getList.
            LoadForm(_oContainer, this, this.ThisType(), this._mdrTemp);
        }

        #endregion

    }
}
