/*
 * Business-layer base that pairs an entity type with a CRUD data-access object. Saving and
 * deleting first run an overridable validation hook and reach the DAO only when the returned
 * Resultado has status SUCESSO; reads and DataSet queries pass straight through. An exception
 * thrown by a validation hook becomes a FALHA Resultado carrying the exception message, so the
 * caller gets an outcome instead of the exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Pridemex.Framework.Base.Business.Data;
using Pridemex.Framework.Base.Data;

namespace Pridemex.Framework.Base.Business
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Disposição por baixo dos panos")]
    public abstract class BusinessCrudBase<T> :BusinessBase, ICrudBusiness<T> where T : new()
    {
        #region construtores
        protected BusinessCrudBase(object context) : base(context) { }
        protected BusinessCrudBase() { }

        #endregion

        /// <summary>
        /// Reinterprets the inherited DaoBase as the typed CRUD DAO; an explicit cast like this
        /// throws InvalidCastException when DaoBase holds another kind of DAO.
        /// </summary>
        protected DaoCrudBase<T> DaoCrudBase
        {
            get { return (DaoCrudBase<T>)DaoBase; }
        }

        /// <summary>
        /// Default hook with no rules. Overrides must return a non-null Resultado, because Salvar
        /// reads its Status right away.
        /// </summary>
        public virtual Resultado ValidarSalvar(T item)
        {
            return new Resultado() { Item = true };
        }

        public virtual Resultado Salvar(T item)
        {
			Resultado res = null;
			try
			{
				res = ValidarSalvar(item);
			}
			catch (Exception ex)
			{
				res = new Resultado();
				res.Status = StatusResultado.FALHA;
				res.AddResMensagem(Resultado.Mensagem.StatusMensagem.ERRO, "ExcecaoNaoTratada", ex.Message);
			}
            // Persistence is skipped for every status other than SUCESSO, including the FALHA
            // built from a caught exception.
            if(res.Status ==  StatusResultado.SUCESSO)
                DaoCrudBase.Salvar(item);
            return res;
        }

        public virtual T Obter(T item)
        {
            return DaoCrudBase.Obter(item);
        }

        public virtual List<T> Listar()
        {
            return DaoCrudBase.Listar();
        }
        public virtual System.Data.DataSet GetDataSet()
        {
            return DaoCrudBase.GetDataSet();
        }

        public virtual System.Data.DataSet GetDataSet(params string[] campoOrder)
        {
            return DaoCrudBase.GetDataSet(campoOrder);
        }

        public virtual Resultado ValidarExcluir(T item)
        {
            return new Resultado() { Item = true };
        }

        public virtual Resultado Excluir(T item)
        {
            Resultado res = null;
            try
            {
                res = ValidarExcluir(item);
            }
            catch (Exception ex)
            {
                res = new Resultado();
                res.Status = StatusResultado.FALHA;
                res.AddResMensagem(Resultado.Mensagem.StatusMensagem.ERRO, "ExcecaoNaoTratada", ex.Message);
            }
            if (res.Status == StatusResultado.SUCESSO)
                DaoCrudBase.Excluir(item);
            return res;
        }

        /// <summary>
        /// Calls the DAO's physical delete directly, without ValidarExcluir or exception handling,
        /// and returns null rather than a Resultado.
        /// </summary>
        public Resultado ExcluirFisico(T item)
        {
            DaoCrudBase.ExcluirFisico(item);
            return null;
        }
    }
}
