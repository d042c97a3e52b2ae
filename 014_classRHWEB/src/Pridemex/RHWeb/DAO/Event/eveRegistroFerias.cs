/*
 * Keeps one row of period dates and day counts in the properties inherited from clsRegistroFerias,
 * and moves it to and from the database through clsRegistroFeriasTrans.sp_RegistroFerias, chosen
 * by a short option string. Every public action ends in fSearch or fDataReader. Each of those
 * builds a transaction object from the command held in _xcmd, passes the option and this object,
 * and keeps the returned reader in mdrTemp. With loading on, fSearch hands that reader to sLoad,
 * which copies the first row into the properties and sets the new-record flag that fSave later
 * reads to choose between insert and update.
 */
using PRIDEMEX.General.Error;
using Pridemex.RHWeb.DAO.Table;
using Pridemex.RHWeb.DAO.Trans;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;

namespace Pridemex.RHWeb.DAO.Event
{

	public class eveRegistroFerias: Table.clsRegistroFerias
	{
		#region "Propriedades Privadas"

		/// <summary>
		/// Holds the last failure or validation text, read through pMensagem. Each failing step
		/// overwrites it rather than appending.
		/// </summary>
		private string _mstrMsg = "";
		/// <summary>
		/// Holds the reader from the latest procedure call and is shared by fSearch and sLoad;
		/// sLoad reads whatever reader fSearch has just stored here.
		/// </summary>
		private IDataReader mdrTemp;
		/// <summary>
		/// Built from the PathErrorLog app setting when the instance is created. Every catch passes
		/// its exception and a method label to ErrTrap and throws the result.
		/// </summary>
		private ErrorTrap ET = new ErrorTrap(ConfigurationManager.AppSettings["PathErrorLog"]);
		/// <summary>
		/// Stays true until a row is loaded or fSave finishes; fSave reads it to pick the INS or
		/// UPD option.
		/// </summary>
		private bool _mblnNovoRegistro = true;
		private IDbCommand _mcmd;
		/// <summary>
		/// Reachable through _xCriterioInicial and _xCriterioFinal. The transaction call receives
		/// this whole object, so these values travel with it.
		/// </summary>
		private string _mstrCriterioInicial = "";
		private string _mstrCriterioFinal = "";

		#endregion

		#region "Propriedades Publicas"

		public eveRegistroFerias()
		{
		}

		#region "Propriedades"

		/// <summary>
		/// Read-only, so only sNew, sLoad and fSave change the insert-or-update choice.
		/// </summary>
		public bool _xNovoRegistro
		{
			get { return _mblnNovoRegistro; }
		}

		/// <summary>
		/// Command given to every transaction object this class builds, so replacing it affects all
		/// later calls.
		/// </summary>
		public IDbCommand _xcmd
		{
			get { return _mcmd; }
			set { _mcmd = value; }
		}

		public string pMensagem
		{
			get { return (_mstrMsg); }
		}

		public string _xCriterioInicial
		{
			get { return (_mstrCriterioInicial); }
			set { _mstrCriterioInicial = value; }
		}

		public string _xCriterioFinal
		{
			get { return (_mstrCriterioFinal); }
			set { _mstrCriterioFinal = value; }
		}

		#endregion

		#region "Procedures"

		/// <summary>
		/// Like sNext, sPreview and sLast, this passes a fixed option code to fSearch with loading
		/// on. A returned row replaces the current values; an empty result resets them through
		/// sNew.
		/// </summary>
		public void sFirst()
		{
			fSearch("PRI", true);
		}

		public void sNext()
		{
			fSearch("PRO", true);
		}

		public void sPreview()
		{
			fSearch("ANT", true);
		}

		public void sLast()
		{
			fSearch("ULT", true);
		}

		/// <summary>
		/// Sets both period dates to the current time and the counts and pid_Matricula to zero,
		/// then marks the object new so the next fSave inserts. pid_RegistroFerias, pds_Observacao
		/// and pcd_Situacao keep their current values.
		/// </summary>
		public void sNew()
		{
			pdt_PeriodoDe = System.DateTime.Now;
			pdt_PeriodoAte = System.DateTime.Now;
			pqtd_MaxDias = 0;
			pqtd_DiasConcedidos = 0;
			pqtd_SaldoDias = 0;
			pqtd_Ausencias = 0;
			pid_Matricula = 0;
			_mblnNovoRegistro = true;
		}

		/// <summary>
		/// Picks UPD for a loaded record and INS for a new one. It then marks the object as
		/// existing whether or not the properties were reloaded, so a second fSave runs UPD. If the
		/// chosen call throws, the flag is left as it was.
		/// </summary>
		public void fSave(bool PreencherPropriedades)
		{
			if ((_mblnNovoRegistro == false)) {
				fUpdate(PreencherPropriedades);
			}
			else if ((_mblnNovoRegistro == true)) {
				fInsert(PreencherPropriedades);
			}
			_mblnNovoRegistro = false;
		}

		/// <summary>
		/// With loading on, a returned row refills the properties, and an empty result runs sNew,
		/// which marks the object new again.
		/// </summary>
		public void fDelete(bool PreencherPropriedades)
		{
			fSearch("DEL", PreencherPropriedades);
		}

		public void fUpdate(bool PreencherPropriedades)
		{
			fSearch("UPD", PreencherPropriedades);
		}

		public void fInsert(bool PreencherPropriedades)
		{
			fSearch("INS", PreencherPropriedades);
		}

		/// <summary>
		/// Returns the reader still open, so the caller must close it. The same reference also
		/// stays in mdrTemp until the next call replaces it.
		/// </summary>
		public IDataReader fDataReader(string Opcao)
		{
			mdrTemp = null;
			Trans.clsRegistroFeriasTrans oTran = new Trans.clsRegistroFeriasTrans(_mcmd);
			try {
				mdrTemp = oTran.sp_RegistroFerias(Opcao, this);
				return mdrTemp;
			}
			catch (Exception Ex) {
				_mstrMsg = ("Não foi possível executar a transação sp_RegistroFerias(" + (Opcao + ",this)"));
				throw ET.ErrTrap(Ex, "eveRegistroFerias.fDataReader(string Opcao)");
			}
		}

		/// <summary>
		/// When the procedure call fails, no reader exists yet, so only the message is set. When
		/// loading fails, the reader is closed before the rethrow.
		/// </summary>
		public void fSearch(string Opcao, bool PreencherPropriedades)
		{

			mdrTemp = null;
			Trans.clsRegistroFeriasTrans oTran = new Trans.clsRegistroFeriasTrans(_mcmd);
			try {
				mdrTemp = oTran.sp_RegistroFerias(Opcao, this);
			}
			catch (Exception Ex) {
				_mstrMsg = ("Não foi possível executar a transação sp_RegistroFerias(" + (Opcao + ",this)"));
				throw ET.ErrTrap(Ex, "eveRegistroFerias.fSearch(string Opcao, bool PreencherPropriedades)");
			}

			if (PreencherPropriedades == true) {
				try {
					sLoad();
				}
				catch (Exception Ex) {
					_mstrMsg = "Não foi possível carregar as propriedades";
					if ((mdrTemp != null)) { mdrTemp.Close(); }
					throw ET.ErrTrap(Ex, "eveRegistroFerias.fSearch(string Opcao, bool PreencherPropriedades)");
				}
			}

			// Runs even when PreencherPropriedades is false, so in that case the rows are
			// discarded unread.
			if ((mdrTemp != null)) {
				mdrTemp.Close();
			}

		}

		/// <summary>
		/// Builds a new clsRegistroFerias for each row and leaves this object's properties
		/// unchanged. Columns are fetched by name, so a missing column or a database null throws
		/// inside the loop; the reader is then closed and the partly filled list is dropped. An
		/// empty result returns an empty list.
		/// </summary>
		public List<clsRegistroFerias> fSearch(string Opcao)
		{
			mdrTemp = null;
			Trans.clsRegistroFeriasTrans oTran = new Trans.clsRegistroFeriasTrans(_mcmd);
			List<clsRegistroFerias> oRegistroFerias = new List<clsRegistroFerias>();
			try {
				mdrTemp = oTran.sp_RegistroFerias(Opcao, this);
			}
			catch (Exception Ex) {
				_mstrMsg = "Não foi possível carregar as propriedades";
				throw ET.ErrTrap(Ex, "eveRegistroFerias.fSearch(" + Opcao + ")");
			}

			while ((mdrTemp.Read() == true)) {
				try {
					clsRegistroFerias oregFer = new clsRegistroFerias();
					oregFer.pid_RegistroFerias = mdrTemp.GetInt32(mdrTemp.GetOrdinal("id_RegistroFerias"));
					oregFer.pdt_PeriodoDe = mdrTemp.GetDateTime(mdrTemp.GetOrdinal("dt_PeriodoDe"));
					oregFer.pdt_PeriodoAte = mdrTemp.GetDateTime(mdrTemp.GetOrdinal("dt_PeriodoAte"));
					oregFer.pqtd_MaxDias = mdrTemp.GetInt32(mdrTemp.GetOrdinal("qtd_MaxDias"));
					oregFer.pqtd_DiasConcedidos = mdrTemp.GetInt32(mdrTemp.GetOrdinal("qtd_DiasConcedidos"));
					oregFer.pqtd_SaldoDias = mdrTemp.GetInt32(mdrTemp.GetOrdinal("qtd_SaldoDias"));
					oregFer.pqtd_Ausencias = mdrTemp.GetInt32(mdrTemp.GetOrdinal("qtd_Ausencias"));
					oregFer.pid_Matricula = mdrTemp.GetInt32(mdrTemp.GetOrdinal("id_Matricula"));
					oregFer.pds_Observacao = mdrTemp.GetString(mdrTemp.GetOrdinal("ds_Observacao"));
					oregFer.pcd_Situacao = mdrTemp.GetInt32(mdrTemp.GetOrdinal("cd_Situacao"));
					// The Situacao text is read only into list items; sLoad skips this column.
					oregFer.situacao = mdrTemp.GetString(mdrTemp.GetOrdinal("Situacao"));
					oRegistroFerias.Add(oregFer);
				}
				catch (Exception Ex) {
					_mstrMsg = "Não foi possível carregar as propriedades";
					if ((mdrTemp != null)) { mdrTemp.Close(); }
					throw ET.ErrTrap(Ex, "eveRegistroFerias.fSearch(" + Opcao + ")");
				}
			}

			if ((mdrTemp != null)) {
				mdrTemp.Close();
			}
			return oRegistroFerias;

		}

		/// <summary>
		/// Reads only the first row, and fSearch closes the reader with any further rows unread.
		/// When there is no row, sNew runs, so a search with no match leaves the object reset and
		/// flagged new.
		/// </summary>
		private void sLoad()
		{
			bool blnLeitura = mdrTemp.Read();
			if ((blnLeitura == false)) {
				sNew();
				return;
			}
			else if ((blnLeitura == true)) {
				pid_RegistroFerias = mdrTemp.GetInt32(mdrTemp.GetOrdinal("id_RegistroFerias"));
				pdt_PeriodoDe = mdrTemp.GetDateTime(mdrTemp.GetOrdinal("dt_PeriodoDe"));
				pdt_PeriodoAte = mdrTemp.GetDateTime(mdrTemp.GetOrdinal("dt_PeriodoAte"));
				pqtd_MaxDias = mdrTemp.GetInt32(mdrTemp.GetOrdinal("qtd_MaxDias"));
				pqtd_DiasConcedidos = mdrTemp.GetInt32(mdrTemp.GetOrdinal("qtd_DiasConcedidos"));
				pqtd_SaldoDias = mdrTemp.GetInt32(mdrTemp.GetOrdinal("qtd_SaldoDias"));
				pqtd_Ausencias = mdrTemp.GetInt32(mdrTemp.GetOrdinal("qtd_Ausencias"));
				pid_Matricula = mdrTemp.GetInt32(mdrTemp.GetOrdinal("id_Matricula"));
				pds_Observacao = mdrTemp.GetString(mdrTemp.GetOrdinal("ds_Observacao"));
				pcd_Situacao = mdrTemp.GetInt32(mdrTemp.GetOrdinal("cd_Situacao"));
				_mblnNovoRegistro = false;
			}

		}

		/// <summary>
		/// Adds one entry, preceded by two line breaks, for each field that is zero or absent,
		/// stores the text in _mstrMsg, and returns true if any check matched. For example,
		/// pqtd_MaxDias 0 and pid_Matricula 0 give two entries and true.
		/// </summary>
		private bool fVerificarDados()
		{
			string oMensagem = "";
			bool blnErro = false;

			if ((pid_RegistroFerias == 0 && pid_RegistroFerias != null)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.tnumid_RegistroFerias";
				blnErro = true;
			}

			if ((pdt_PeriodoDe == null)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.tdtedt_PeriodoDe";
				blnErro = true;
			}

			if ((pdt_PeriodoAte == null)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.tdtedt_PeriodoAte";
				blnErro = true;
			}

			if ((pqtd_MaxDias == 0 && pqtd_MaxDias != null)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.tnumqtd_MaxDias";
				blnErro = true;
			}

			if ((pqtd_DiasConcedidos == 0 && pqtd_DiasConcedidos != null)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.tnumqtd_DiasConcedidos";
				blnErro = true;
			}

			if ((pqtd_SaldoDias == 0 && pqtd_SaldoDias != null)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.tnumqtd_SaldoDias";
				blnErro = true;
			}

			if ((pqtd_Ausencias == 0 && pqtd_Ausencias != null)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.tnumqtd_Ausencias";
				blnErro = true;
			}

			if ((pid_Matricula == 0 && pid_Matricula != null)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.tnumid_Matricula";
				blnErro = true;
			}

			_mstrMsg = oMensagem;

			return blnErro;
		}
		#endregion
		#endregion

	}
}
