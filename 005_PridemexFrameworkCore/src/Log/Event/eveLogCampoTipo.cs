/*
 * Provides data access for log field type records on top of the clsLogCampoTipo table class, with
 * methods marked by data-object attributes for design-time data binding. Each write first copies
 * the caller's object into this instance with fillClass. It then calls the stored-procedure
 * wrapper clsLogCampoTipoTrans.sp_LogCampoTipo with a QueryOption and this instance as the
 * parameter source. saveRecord runs a find to choose between updateRecord and insertRecord. Reads
 * either load the first row into this instance or return an open reader, a data set or a list. The
 * _mdrTemp field carries the last reader between getDataReader, loadRecord, getList and
 * loadPropertys.
 */
namespace Pridemex.Framework.Core.Log.Event {
    [System.ComponentModel.DataObjectAttribute(true)]
    public class eveLogCampoTipo : Pridemex.Framework.Core.Log.Table.clsLogCampoTipo {
        /// <summary>
        /// Holds the reader from the most recent query, which getDataReader and getList overwrite.
        /// Depending on the last call it may be open, closed or null.
        /// </summary>
        private System.Data.Common.DbDataReader _mdrTemp;
        /// <summary>
        /// Error logger created per instance with the path from the PathErrorLog app setting. Every
        /// catch block in this class routes its exception through it.
        /// </summary>
        private PRIDEMEX.General.Error.ErrorTrap _mET = new PRIDEMEX.General.Error.ErrorTrap(System.Configuration.ConfigurationManager.AppSettings["PathErrorLog"]);
    
        public eveLogCampoTipo() {
        }

        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Update, false)]
        public void saveRecord(Pridemex.Framework.Core.Log.Table.clsLogCampoTipo _acDAO) {
            bool lBLvalida = true;
            this.fillClass(_acDAO);
            this.getDataReader((Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans.QueryOption.logCampoTipoFind), true);
            if (!_mNew) this.updateRecord(_acDAO);
            else if (_mNew.Equals(lBLvalida)) this.insertRecord(_acDAO);
        } // saveRecord

        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Delete, true)]
        public void deleteRecord(Pridemex.Framework.Core.Log.Table.clsLogCampoTipo _acDAO) {
            try {
                this.fillClass(_acDAO);
                using (System.Transactions.TransactionScope lTransacao = new System.Transactions.TransactionScope()) {
                    // The delete runs through the reader path, and the empty using disposes the
                    // returned reader at once. If it throws, Complete is skipped and the scope
                    // rolls the delete back.
                    using (System.Data.Common.DbDataReader lDR = this.getDataReader((Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans.QueryOption.logCampoTipoDelete), false)) { }
                    lTransacao.Complete();
                }
            }catch(System.Exception) {
                // The current _mMsg is logged and the original exception is rethrown to the
                // caller.
                _mET.ErrTrap(new System.Exception(_mMsg), "eveLogCampoTipo.deleteRecord()");
                throw;
            }
        } // deleteRecord

        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Update, true)]
        public void updateRecord(Pridemex.Framework.Core.Log.Table.clsLogCampoTipo _acDAO) {
            bool lBLvalida = true;
            try {
                this.fillClass(_acDAO);
                // When validateData returns false, nothing is written and no exception is raised
                // here.
                if (validateData().Equals(lBLvalida)) {
                    using (System.Transactions.TransactionScope lTransacao = new System.Transactions.TransactionScope()) {
                        using (System.Data.Common.DbDataReader lDR = this.getDataReader((Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans.QueryOption.logCampoTipoUpdate), false)) { }
                        lTransacao.Complete();
                    }
                    _mMsg = "Registro gravado com sucesso!";
                    // Marks this instance as an existing record once the transaction has
                    // completed.
                    _mNew = false;
                }
            }catch(System.Exception) {
                _mET.ErrTrap(new System.Exception(_mMsg), "eveLogCampoTipo.updateRecord()");
                // throw; rethrows the original exception with its stack, while the logged
                // exception carries only the _mMsg text.
                throw;
            }
        } // updateRecord

        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Insert, true)]
        public void insertRecord(Pridemex.Framework.Core.Log.Table.clsLogCampoTipo _acDAO) {
            bool lBLvalida = true;
            try {
                this.fillClass(_acDAO);
                // Uses the same validation gate and transaction as updateRecord, differing only in
                // the Insert query option.
                if (validateData().Equals(lBLvalida)) {
                    using (System.Transactions.TransactionScope lTransacao = new System.Transactions.TransactionScope()) {
                        using (System.Data.Common.DbDataReader lDR = this.getDataReader((Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans.QueryOption.logCampoTipoInsert), false)) { }
                        lTransacao.Complete();
                    }
                    _mMsg = "Registro gravado com sucesso!";
                    _mNew = false;
                }
            }catch(System.Exception) {
                _mET.ErrTrap(new System.Exception(_mMsg), "eveLogCampoTipo.insertRecord()");
                throw;
            }
        } // insertRecord
    
        /// <summary>
        /// Lets base-class code pass the option as a byte, which is cast to QueryOption without a
        /// range check.
        /// </summary>
        public override System.Data.Common.DbDataReader getDataReader(byte _aOption, bool _aLoadRecord) {
            return this.getDataReader((Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans.QueryOption)_aOption, _aLoadRecord);
        } //getDataReader

        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
        public System.Data.Common.DbDataReader getDataReader(Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans.QueryOption _aOption, bool _aLoadRecord) {
            // With _aLoadRecord true, the first row is copied into this instance, the reader is
            // closed and null is returned. With false, the open reader is returned and the caller
            // must close it. If the query fails, the wrapper's message goes into _mMsg and the
            // exception returned by ErrTrap is thrown.
            _mdrTemp = null;
            Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans lTrans = new Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans(_xCmd);
            try {
                _mdrTemp = (System.Data.Common.DbDataReader)lTrans.sp_LogCampoTipo(_aOption, this,StructEnum._Enums.eReturnTypes.ertDataReader)
                ;
            }catch(System.Exception _aEX){
                _mMsg = lTrans.Message;
                throw _mET.ErrTrap(_aEX, "eveLogCampoTipo.getDataReader(" + _aOption + ")");
            }
            try {
                if (_aLoadRecord) {
                    this.loadRecord();
                    if (_mdrTemp != null) {
                        _mdrTemp.Close();
                        _mdrTemp.Dispose();
                    }
                    return null;
                } else {
                    return this._mdrTemp;
                }
            } catch (System.Exception _aEX) {
                _mMsg = "Não foi possível carregar as propriedades";
                throw _mET.ErrTrap(_aEX, "eveLogCampoTipo.getDataReader(" + _aOption + ")");
            }
        } //getDataReader

        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
        public object getDataSet(Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans.QueryOption _aOption) {
            // Returns whatever the wrapper produces for ertDataSet, typed as object, so callers
            // must cast it.
            Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans lTrans = new Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans(_xCmd); 
            try {   
                return  lTrans.sp_LogCampoTipo(_aOption, this,Pridemex.Framework.Core.StructEnum._Enums.eReturnTypes.ertDataSet)
                ;
            }catch(System.Exception _aEX){
                _mMsg = lTrans.Message;
                throw _mET.ErrTrap(_aEX, "eveLogCampoTipo.getDataSet(" + _aOption + ")");
            }
        } // getDataSet

        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, true)]
        public System.Collections.Generic.List<Pridemex.Framework.Core.Log.Table.clsLogCampoTipo> getList(Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans.QueryOption _aOption) {
            this._mdrTemp = null;
            Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans lTrans = new Pridemex.Framework.Core.Log.Trans.clsLogCampoTipoTrans(_xCmd);
            System.Collections.Generic.List<Pridemex.Framework.Core.Log.Table.clsLogCampoTipo> lTRRetorno = new System.Collections.Generic.List<Pridemex.Framework.Core.Log.Table.clsLogCampoTipo>();
            try {    
                this._mdrTemp = (System.Data.Common.DbDataReader)lTrans.sp_LogCampoTipo(_aOption, this,StructEnum._Enums.eReturnTypes.ertDataReader)
                ;
            }catch(System.Exception _aEX){
                _mMsg = "Não foi possível carregar as propriedades";
                throw _mET.ErrTrap(_aEX, "eveLogCampoTipo.getList(" + _aOption + ")");
            }
            // A null reader yields a one-item list holding a blank clsLogCampoTipo, while a reader
            // with no rows yields an empty list.
            if (((System.Data.Common.DbDataReader)(this._mdrTemp))==null) {
                
                lTRRetorno.Add(new Pridemex.Framework.Core.Log.Table.clsLogCampoTipo());
                return lTRRetorno;
            }
            while (this._mdrTemp.Read()) { 
                try {
                    // Each row is mapped by the clsLogCampoTipo reader constructor, in reader
                    // order.
                    Pridemex.Framework.Core.Log.Table.clsLogCampoTipo lTTemp = new Pridemex.Framework.Core.Log.Table.clsLogCampoTipo(this._mdrTemp);
                    lTRRetorno.Add(lTTemp);
                    
                }catch(System.Exception _aEX){
                    _mMsg = "Não foi possível carregar as propriedades";
                    throw _mET.ErrTrap(_aEX, "eveLogCampoTipo.getList(" + _aOption + ")");
                }
            }
            this._mdrTemp.Close();
            return lTRRetorno;
        }// getList    
    
        private void loadRecord() {
            bool lBLValida = true;
            bool lBLNewRecord = false;
            // A missing reader and a reader without rows both mean the record is not stored yet,
            // and newRecord handles that case. Otherwise only the first row is read and any
            // further rows are ignored.
            if (_mdrTemp!=null) lBLNewRecord = _mdrTemp.HasRows;
            if(!lBLNewRecord ) this.newRecord();
            else if (lBLNewRecord.Equals(lBLValida)) {
                this._mdrTemp.Read();
                Pridemex.Framework.Core.Log.Table.clsLogCampoTipo lTTemp = new Pridemex.Framework.Core.Log.Table.clsLogCampoTipo(this._mdrTemp);
                // fillClass also replaces _mcolError with the loaded object's errors before
                // copying its values into this instance.
                this.fillClass(lTTemp);
                this._mNew = false;
            }
        }//loadRecord

        public void fillClass(Pridemex.Framework.Core.Log.Table.clsLogCampoTipo _acDAO) {  
            // getErrors is looked up by reflection on the runtime type. If no public method of
            // that name exists, GetMethod returns null and the Invoke call throws
            // NullReferenceException.
            System.Reflection.MethodInfo lMMetodo = _acDAO.GetType().GetMethod("getErrors");
            _mcolError = (PRIDEMEX.General.Error.Collecion.colError)lMMetodo.Invoke(_acDAO, null);
            // Copies the values of _acDAO onto this instance through the two-argument overload,
            // after the error collection has been taken over.
            this.fillClass(_acDAO, this);
        } //fillClass

        public Pridemex.Framework.Core.Log.Table.clsLogCampoTipo setPropertys(object _oContainer) {
            // Builds a new object from the container through the clsLogCampoTipo constructor and
            // leaves this instance unchanged.
            return new Pridemex.Framework.Core.Log.Table.clsLogCampoTipo(_oContainer);
        }//setPropertys

        public void loadPropertys(object _oContainer) {
            // Passes the current _mdrTemp to LoadForm. After getList or a loading getDataReader
            // that reader is already closed, and after a non-loading getDataReader it is the
            // reader the caller holds.
            base.LoadForm(_oContainer, this, this.ThisType(), this._mdrTemp);
        }//loadPropertys
    }
}
