/*
 * Loads, saves, deletes and lists LogAcao records by handing each operation to
 * clsLogAcaoTrans.sp_LogAcao, passing a QueryOption and this instance as the source of values.
 * Callers copy a clsLogAcao into this object through fillClass, which also takes over its error
 * collection. saveRecord then looks the key up and picks insertRecord or updateRecord from the
 * _mNew flag. Writes run inside a TransactionScope, and insert and update run only when
 * validateData passes. The current reader lives in _mdrTemp and is shared by getDataReader,
 * getList, loadRecord and loadPropertys, so loadPropertys sees whatever reader the last query left
 * there.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using System.Transactions;
using System.ComponentModel;
using System.Configuration;

using Pridemex.Framework.Core.StructEnum;
using Pridemex.Framework.Core.Main;
using PRIDEMEX.General.Error;
using PRIDEMEX.General.Error.Collecion;
using Pridemex.Framework.Core.Log.Table;
using Pridemex.Framework.Core.Log.Trans;

namespace Pridemex.Framework.Core.Log.Event
{
    /// <summary>
    /// Classe eveLogAcao de Eventos
    /// </summary>
    [DataObjectAttribute(true)]
    public class eveLogAcao : clsLogAcao
    {

        #region Declaração de Variáveis

        /// <summary>
        /// Holds the last reader from sp_LogAcao. getDataReader and getList set it to null before
        /// each query. The method that consumed it closes it, except when getDataReader hands it
        /// back to the caller open.
        /// </summary>
        private DbDataReader _mdrTemp;
        /// <summary>
        /// Error logger built per instance from the PathErrorLog app setting. Every catch block in
        /// this class reports through it before throwing.
        /// </summary>
        private ErrorTrap _mET = new ErrorTrap(ConfigurationManager.AppSettings["PathErrorLog"]);
        #endregion

        #region Construtor

        public eveLogAcao() { }
        #endregion

        #region Events

        /// <summary>
        /// Salva o Registro
        /// </summary>
        /// <param name="_acDAO"></param>
        [DataObjectMethodAttribute(DataObjectMethodType.Update, false)]
        public void saveRecord(clsLogAcao _acDAO)
        {
            // The caller's values must be copied in first, because the key lookup below builds its
            // query from this instance, not from _acDAO.
            fillClass(_acDAO);

            //Carrega o registro pela chave para saber se é novo
            getDataReader(clsLogAcaoTrans.QueryOption.PesquisarPorCampoChave, true);

            // When the lookup found a row, loadRecord has set _mNew to false and its fillClass has
            // replaced this object's values with the stored ones. Both branches call
            // fillClass(_acDAO) again, which restores the caller's values before writing.
            if (_mNew == false)
                updateRecord(_acDAO);
            else
                insertRecord(_acDAO);
        }

        /// <summary>
        /// Deleta um registro 
        /// </summary>
        /// <param name="_acDAO"></param>
        [DataObjectMethodAttribute(DataObjectMethodType.Delete, true)]
        public void deleteRecord(clsLogAcao _acDAO)
        {
            try
            {
                // No validateData check runs here, unlike insertRecord and updateRecord, so the
                // delete depends only on the key values copied in.
                fillClass(_acDAO);

                // The scope commits only when Complete is reached. An exception from the query
                // disposes the scope uncompleted, so any work enlisted in it is rolled back.
                using (TransactionScope transaction = new TransactionScope())
                {
                    //Prepara o DbDataReader
                    using (getDataReader((byte)clsLogAcaoTrans.QueryOption.Deletar, false)) { }//Deletar

                    //Termina a transação
                    transaction.Complete();

                }
            }
            catch
            {
                // This logs a new exception built from _mMsg instead of the caught one, then
                // rethrows the original with its stack. _mMsg may hold text set by getDataReader's
                // catch or left over from an earlier call.
                _mET.ErrTrap(new Exception(_mMsg), "eveLogAcao.deleteRecord()");
                throw;
            }
        }

        /// <summary>
        /// Altera um registro
        /// </summary>
        /// <param name="_acDAO"></param>
        [DataObjectMethodAttribute(DataObjectMethodType.Update, true)]
        public void updateRecord(clsLogAcao _acDAO)
        {
            // Like deleteRecord, errors are logged and rethrown, and nothing runs when
            // validateData finds errors.
            try
            {
                fillClass(_acDAO);

                //Faz as validações do SQL
                if (validateData() == true)
                {
                    using (TransactionScope transaction = new TransactionScope())
                    {
                        //Prepara o DbDataReader
                        using (getDataReader((byte)clsLogAcaoTrans.QueryOption.Atualizar, false)) { }//Atualizar

                        //Termina a transação
                        transaction.Complete();

                    }

                    // The success message and the _mNew reset happen only after the scope
                    // completes. If validateData returns false, the method returns silently with
                    // neither changed.
                    _mMsg = "Registro gravado com sucesso!";
                    _mNew = false;

                }
            }
            catch
            {
                _mET.ErrTrap(new Exception(_mMsg), "eveLogAcao.updateRecord()");
                throw;
            }

        }

        /// <summary>
        /// Insere um novo registro
        /// </summary>
        /// <param name="_acDAO"></param>
        [DataObjectMethodAttribute(DataObjectMethodType.Insert, true)]
        public void insertRecord(clsLogAcao _acDAO)
        {
            try
            {
                fillClass(_acDAO);

                //Faz as validações do SQL
                if (validateData() == true)
                {
                    using (TransactionScope transaction = new TransactionScope())
                    {
                        //Prepara o DbDataReader
                        using (getDataReader((byte)clsLogAcaoTrans.QueryOption.Inserir, false)) { }//Inserir

                        //Termina a transação
                        transaction.Complete();

                    }
                    _mMsg = "Registro gravado com sucesso!";
                    // Clearing _mNew marks the instance as stored, the same state loadRecord sets
                    // after finding a row.
                    _mNew = false;

                }
            }
            catch
            {
                _mET.ErrTrap(new Exception(_mMsg), "eveLogAcao.insertRecord()");
                throw;
            }
        }

        /// <summary>
        /// Retorna um DbDataReader
        /// </summary>
        /// <param name="_aOption"></param>
        /// <param name="_aLoadRecord"></param>
        /// <returns></returns>
        public override DbDataReader getDataReader(byte _aOption, bool _aLoadRecord)
        {
            // Converts the byte back to the enum and forwards to the typed overload; the write
            // methods reach it this way. For example, (byte)Deletar comes back as Deletar, so the
            // numeric order of the enum decides which query runs.
            return getDataReader((clsLogAcaoTrans.QueryOption)_aOption, _aLoadRecord);
        }

        /// <summary>
        /// Retorna um DbDataReader
        /// </summary>
        /// <param name="_aOption"></param>
        /// <param name="_aLoadRecord"></param>
        /// <returns></returns>
        [DataObjectMethodAttribute(DataObjectMethodType.Select, false)]
        public DbDataReader getDataReader(clsLogAcaoTrans.QueryOption _aOption, Boolean _aLoadRecord)
        {
            // This reset keeps a failed call below from leaving the previous reader in place for
            // loadRecord or loadPropertys.
            _mdrTemp = null;
            clsLogAcaoTrans clsTranTemp = new clsLogAcaoTrans(_xCmd);

            try
            {
                // The trans class reads key and search values from this instance. A null result is
                // accepted here, and the callers' empty using blocks also tolerate it.
                _mdrTemp = (DbDataReader)clsTranTemp.sp_LogAcao(_aOption, this, StructEnum._Enums.eReturnTypes.ertDataReader);
            }
            catch (Exception ex)
            {
                _mMsg = clsTranTemp.Message;
                // The message from the trans object is kept in _mMsg, and the exception returned
                // by ErrTrap is thrown.
                throw _mET.ErrTrap(ex, "eveLogAcao.getDataReader(" + _aOption + ")");
            }

            #region Carrega as propriedades

            try
            {

                // With _aLoadRecord, the row is copied into this object and the reader is closed
                // here, so null is returned. Without it, the open reader is returned and the
                // caller must close it.
                if (_aLoadRecord)
                {
                    //Carrega as propriedades da classe
                    loadRecord();

                    if (_mdrTemp != null)
                    {
                        _mdrTemp.Close();
                        _mdrTemp.Dispose();
                    }

                    return null;
                }

                return _mdrTemp;
            }
            catch (Exception ex)
            {
                _mMsg = "Não foi possível carregar as propriedades";
                throw _mET.ErrTrap(ex, "eveLogAcao.getDataReader(" + _aOption + ")");
            }
            #endregion

        }


        /// <summary>
        /// Retorna um DataSet
        /// </summary>
        /// <param name="_aOption"></param>
        /// <returns></returns>
        [DataObjectMethodAttribute(DataObjectMethodType.Select, false)]
        public Object getDataSet(clsLogAcaoTrans.QueryOption _aOption)
        {
            clsLogAcaoTrans clsTranTemp = new clsLogAcaoTrans(_xCmd);

            try
            {
                // The DataSet comes back typed as Object straight from the trans class. Nothing is
                // stored in _mdrTemp.
                return clsTranTemp.sp_LogAcao(_aOption, this, StructEnum._Enums.eReturnTypes.ertDataSet);
            }
            catch (Exception ex)
            {
                _mMsg = clsTranTemp.Message;
                throw _mET.ErrTrap(ex, "eveLogAcao.getDataSet(" + _aOption + ")");
            }

        }

        /// <summary>
        /// Retorna List de clsLogAcao
        /// </summary>
        /// <param name="_aOption"></param>
        /// <returns></returns>
        [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
        public List<clsLogAcao> getList(clsLogAcaoTrans.QueryOption _aOption)
        {
            _mdrTemp = null;
            clsLogAcaoTrans clsTranTemp = new clsLogAcaoTrans(_xCmd);
            List<clsLogAcao> lstResult = new List<clsLogAcao>();

            try
            {
                _mdrTemp = (DbDataReader)clsTranTemp.sp_LogAcao(_aOption, this, StructEnum._Enums.eReturnTypes.ertDataReader);
            }
            catch (Exception ex)
            {
                _mMsg = "Não foi possível carregar as propriedades";
                throw _mET.ErrTrap(ex, "eveLogAcao.getList(" + _aOption + ")");
            }

            // A null reader yields a list holding one empty clsLogAcao rather than an empty list.
            if (_mdrTemp == null)
            {
                lstResult.Add(new clsLogAcao());
                return lstResult;
            }

            // Retorna a lista de registros
            while (_mdrTemp.Read())
            {
                #region Carrega as propriedades
                try
                {
                    // Each row goes through the clsLogAcao reader constructor. A failure on any
                    // row throws, and the rows gathered so far are not returned.
                    clsLogAcao clsTemp = new clsLogAcao(_mdrTemp);
                    lstResult.Add(clsTemp);
                }
                catch (Exception ex)
                {
                    _mMsg = "Não foi possível carregar as propriedades";
                    throw _mET.ErrTrap(ex, "eveLogAcao.getList(" + _aOption + ")");
                }
                #endregion
            }

            // The reader is closed only after every row has been read.
            _mdrTemp.Close();
            return lstResult;
        }

        #endregion

        #region Publics

        /// <summary>
        /// Verifica se foi retornou algum registro, 
        /// se sim carrega no objeto, se não cria um novo objeto
        /// </summary>
        private void loadRecord()
        {
            // _boNew becomes true only when the reader has rows; a null reader counts as having
            // none.
            bool _boNew = false;

            //Verifica se retornou algo no DataReader, 
            //caso o DataReader neste momento esteja com null dará erro
            if (_mdrTemp != null)
                _boNew = _mdrTemp.HasRows;

            if (_boNew == false)
                newRecord();
            else if (_boNew == true)
            {
                // Only the first row is read; any further rows are ignored.
                _mdrTemp.Read();

                clsLogAcao clsTemp = new clsLogAcao(_mdrTemp);

                // Besides copying values, fillClass replaces _mcolError with the errors of the
                // freshly read record.
                fillClass(clsTemp);

                //Configura que não é um registro novo
                _mNew = false;
            }
        }

        #endregion

        #region FillClass

        public void fillClass(clsLogAcao _acDAO)
        {
            // Looks up a public getErrors on the runtime type. If there is none, GetMethod returns
            // null and the Invoke call throws NullReferenceException.
            MethodInfo met = _acDAO.GetType().GetMethod("getErrors");
            this._mcolError = (colError)met.Invoke(_acDAO, null);
            fillClass(_acDAO, this);
        }

        public clsLogAcao setPropertys(object _oContainer)
        {
            // Builds a separate clsLogAcao from the container and leaves this instance unchanged.
            return new clsLogAcao(_oContainer);
        }

        public void loadPropertys(object _oContainer)
        {
            // Passes the current _mdrTemp, so what is read depends on which query ran last and
            // whether that reader was already closed.
            LoadForm(_oContainer, this, ThisType(), _mdrTemp);
        }
        #endregion
    }
}
