/*
 * Persists and reads log records by handing all SQL work to clsLogTrans.sp_Log, passing this
 * instance as the source of query values, so each public method first copies the caller's clsLog
 * into this instance with fillClass. saveRecord runs a key lookup in load mode, and the _mNew flag
 * that loadRecord leaves behind decides whether updateRecord or insertRecord runs. Writes run
 * inside a TransactionScope that is completed only when the command returns without error.
 * Failures are recorded through insertError and the ErrorTrap, then rethrown. The reader in
 * _mdrTemp is state shared by getDataReader, getList and loadRecord.
 */
namespace Pridemex.Framework.Core.Log.Event
{
    using PRIDEMEX.General.Error;
    using PRIDEMEX.General.Error.Collecion;
    using Pridemex.Framework.Core.Log.Table;
    using Pridemex.Framework.Core.Log.Trans;
    using Pridemex.Framework.Core.StructEnum;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Data;
    using System.Data.Common;
    using System.Reflection;
    using System.Transactions;

    [DataObject(true)]
    public class eveLog : clsLog
    {
        /// <summary>
        /// Holds the reader from the latest getDataReader or getList call; loadRecord reads its
        /// first row, so it must be set before loadRecord runs.
        /// </summary>
        private DbDataReader _mdrTemp;
        /// <summary>
        /// Error sink whose log location comes from the PathErrorLog application setting, read once
        /// when the instance is built.
        /// </summary>
        private ErrorTrap _mET = new ErrorTrap(ConfigurationManager.AppSettings["PathErrorLog"]);

        public eveLog()
        {
        }

        public eveLog(object _oContainer) : base(_oContainer)
        {
        }

        [DataObjectMethod(DataObjectMethodType.Update, false)]
        public void saveRecord(clsLog _acDAO)
        {
            bool flag = true;
            // The lookup by key needs the caller's key values in this instance before the query
            // runs.
            this.fillClass(_acDAO);
            // In load mode a matching row is copied into this instance and clears _mNew, while no
            // row makes loadRecord call newRecord; the reader is closed before this call returns.
            this.getDataReader(clsLogTrans.QueryOption.ConsultarPorCampoChave, true);
            bool flag2 = base._mNew;
            // False means the key was found and the record is updated, and true means it is
            // inserted. Both paths call fillClass again, so the caller's values replace the row
            // that was just loaded.
            if (!flag2)
            {
                this.updateRecord(_acDAO);
            }
            else if (flag2 == flag)
            {
                this.insertRecord(_acDAO);
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public void deleteRecord(clsLog _acDAO)
        {
            try
            {
                this.fillClass(_acDAO);
                // If the delete throws, Complete is skipped and disposing the scope rolls the
                // ambient transaction back.
                using (TransactionScope scope = new TransactionScope())
                {
                    // The call runs the delete. The returned reader carries no data, so the empty
                    // using disposes it at once.
                    using (this.getDataReader(clsLogTrans.QueryOption.DeletarPorCampoChave, false))
                    {
                    }
                    scope.Complete();
                }
            }
            catch
            {
                // Logs whatever _mMsg holds at this point; the bare throw then keeps the original
                // exception and its stack.
                this._mET.ErrTrap(new Exception(this._mMsg), "eveLog.deleteRecord()");
                throw;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public void updateRecord(clsLog _acDAO)
        {
            bool flag = true;
            try
            {
                this.fillClass(_acDAO);
                // When validation fails nothing is written and no exception is thrown, so _mMsg
                // and _mNew keep the values set by validateData or by earlier calls.
                if (this.validateData() == flag)
                {
                    using (TransactionScope scope = new TransactionScope())
                    {
                        using (this.getDataReader(clsLogTrans.QueryOption.AtualizarPorCampoChave, false))
                        {
                        }
                        scope.Complete();
                    }
                    // Runs only after Complete, so a failed write never reports success or clears
                    // _mNew.
                    this._mMsg = "Registro gravado com sucesso!";
                    base._mNew = false;
                }
            }
            catch
            {
                this._mET.ErrTrap(new Exception(this._mMsg), "eveLog.updateRecord()");
                throw;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Insert, true)]
        public void insertRecord(clsLog _acDAO)
        {
            bool flag = true;
            try
            {
                this.fillClass(_acDAO);
                // Same flow as updateRecord, using the Inserir query; a record that fails
                // validation is neither inserted nor reported as saved.
                if (this.validateData() == flag)
                {
                    using (TransactionScope scope = new TransactionScope())
                    {
                        using (this.getDataReader(clsLogTrans.QueryOption.Inserir, false))
                        {
                        }
                        scope.Complete();
                    }
                    this._mMsg = "Registro gravado com sucesso!";
                    base._mNew = false;
                }
            }
            catch
            {
                this._mET.ErrTrap(new Exception(this._mMsg), "eveLog.insertRecord()");
                throw;
            }
        }

        public override DbDataReader getDataReader(byte _aOption, bool _aLoadRecord)
        {
            // Entry point for callers that hold the option as a number: it casts the byte to
            // clsLogTrans.QueryOption and uses the typed overload.
            return this.getDataReader((clsLogTrans.QueryOption) _aOption, _aLoadRecord);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public DbDataReader getDataReader(clsLogTrans.QueryOption _aOption, bool _aLoadRecord)
        {
            // Cleared first so that a failed query cannot leave a reader from an earlier call for
            // loadRecord to read.
            this._mdrTemp = null;
            clsLogTrans trans = new clsLogTrans(this._xCmd);
            try
            {
                this._mdrTemp = (DbDataReader) trans.sp_Log(_aOption, this, _Enums.eReturnTypes.ertDataReader);
            }
            catch (Exception exception)
            {
                this._mMsg = trans.Message;
                // The error key joins the current error count and a literal 1: with 2 errors
                // already stored the key is "getDataReader 21" and the error code is 3.
                this.insertError(string.Concat(new object[] { "getDataReader ", this._mcolError.Count, "1" }), "Log ", this._mcolError.Count+1, this._mMsg, _aOption.ToString(), 0);
                // Throws the exception that ErrTrap returns for the original one, tagged with the
                // option name.
                throw this._mET.ErrTrap(exception, "eveLog.getDataReader(" + _aOption + ")");
            }
            try
            {
                // Load mode copies the first row into this instance, closes and disposes the
                // reader, and returns null. Otherwise the open reader is returned and the caller
                // must close it.
                if (_aLoadRecord)
                {
                    this.loadRecord();
                    if (this._mdrTemp != null)
                    {
                        this._mdrTemp.Close();
                        this._mdrTemp.Dispose();
                    }
                    return null;
                }
                return this._mdrTemp;
            }
            catch (Exception exception2)
            {
                this._mMsg = "Não foi possível carregar as propriedades";
                 this.insertError(string.Concat(new object[] { "getDataReader ", this._mcolError.Count, "1" }), "Log ", this._mcolError.Count+1, this._mMsg, _aOption.ToString(), 0);
                throw this._mET.ErrTrap(exception2, "eveLog.getDataReader(" + _aOption + ")");
            }
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public object getDataSet(clsLogTrans.QueryOption _aOption)
        {
            clsLogTrans trans = new clsLogTrans(this._xCmd);
            try
            {
                // Returns the sp_Log result for the data-set return type unchanged, typed as
                // object.
                return trans.sp_Log(_aOption, this, _Enums.eReturnTypes.ertDataSet);
            }
            catch (Exception exception)
            {
                this._mMsg = trans.Message;
                this.insertError(string.Concat(new object[] { "getDataSet ", this._mcolError.Count, "1" }), "Log ", this._mcolError.Count+1, this._mMsg, _aOption.ToString(), 0);
                throw this._mET.ErrTrap(exception, "eveLog.getDataSet(" + _aOption + ")");
            }

        }

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public List<clsLog> getList(clsLogTrans.QueryOption _aOption)
        {
            this._mdrTemp = null;
            clsLogTrans trans = new clsLogTrans(this._xCmd);
            List<clsLog> list = new List<clsLog>();
            try
            {
                this._mdrTemp = (DbDataReader) trans.sp_Log(_aOption, this, _Enums.eReturnTypes.ertDataReader);
            }
            catch (Exception exception)
            {
                this._mMsg = "Não foi possível carregar as propriedades";
                throw this._mET.ErrTrap(exception, "eveLog.getList(" + _aOption + ")");
            }
            // A null reader yields a list holding one empty clsLog rather than an empty list.
            if (this._mdrTemp == null)
            {
                list.Add(new clsLog());
            }
            else
            {
                while (this._mdrTemp.Read())
                {
                    try
                    {
                        // Each row is mapped by the clsLog constructor that reads the reader's
                        // current position; a failure on any row aborts the whole list.
                        clsLog item = new clsLog(this._mdrTemp);
                        list.Add(item);
                    }
                    catch (Exception exception2)
                    {
                        this._mMsg = "Não foi possível carregar as propriedades";
                        throw this._mET.ErrTrap(exception2, "eveLog.getList(" + _aOption + ")");
                    }
                }
                this._mdrTemp.Close();
            }
            return list;
        }

        private void loadRecord()
        {
            bool flag = true;
            bool flag2 = false;
            if (this._mdrTemp != null)
            {
                flag2 = this._mdrTemp.HasRows;
            }
            bool flag3 = flag2;
            // No reader, or a reader without rows, means the key was not found, so newRecord
            // resets the instance. Otherwise only the first row is read and copied in, and _mNew
            // is cleared.
            if (!flag3)
            {
                this.newRecord();
            }
            else if (flag3 == flag)
            {
                this._mdrTemp.Read();
                clsLog log = new clsLog(this._mdrTemp);
                this.fillClass(log);
                this._mNew = false;
            }
        }

        public void fillClass(clsLog _acDAO)
        {
            // The runtime type of _acDAO must expose a public getErrors method. Its result becomes
            // this instance's error collection before the two-argument fillClass overload runs
            // with this instance as the target.
            MethodInfo method = _acDAO.GetType().GetMethod("getErrors");
            this._mcolError = (colError) method.Invoke(_acDAO, null);
            this.fillClass(_acDAO, this);
        }

        public clsLog setPropertys(object _oContainer)
        {
            return new clsLog(_oContainer);
        }

        public void loadPropertys(object _oContainer)
        {
            this.LoadForm(_oContainer, this, base.ThisType(), this._mdrTemp);
        }
    }
}
