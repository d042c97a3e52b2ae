/*
 * Keeps one request row in the properties inherited from clsSolicitacaoFerias and exchanges it
 * with the database through clsSolicitacaoFeriasTrans.sp_SolicitacaoFerias, chosen by an option
 * string. The fixed-option methods, insert, update and delete all call fSearch. fSearch runs the
 * procedure, can copy the first row into this object through sLoad, and then closes the reader.
 * The _mblnNovoRegistro flag links these steps: sNew sets it, a loaded row clears it, and fSave
 * reads it to choose INS or UPD. Text values pass through base-class setters that keep at most 200
 * characters.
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

	/// <summary>
	/// Responsável por manipular os métodos do sistema para a Solicitação de Férias
	/// </summary>
	public class eveSolicitacaoFerias: Table.clsSolicitacaoFerias
	{
		#region "Propriedades Privadas"

		/// <summary>
		/// Holds the last failure or validation text, read through pMensagem and overwritten by
		/// each failing step.
		/// </summary>
		private string _mstrMsg = "";
		/// <summary>
		/// Shared by fSearch and sLoad, which reads the reader that fSearch has just stored here.
		/// </summary>
		private IDataReader mdrTemp;
		/// <summary>
		/// Built from the PathErrorLog app setting; each catch wraps its exception through ErrTrap
		/// with a method label and throws the result.
		/// </summary>
		private ErrorTrap ET = new ErrorTrap(ConfigurationManager.AppSettings["PathErrorLog"]);
		/// <summary>
		/// Read by fSave to choose between INS and UPD; sNew, sLoad and fSave change it.
		/// </summary>
		private bool _mblnNovoRegistro = true;
		private IDbCommand _mcmd;
		/// <summary>
		/// Exposed through _xCriterioInicial and _xCriterioFinal. The transaction call receives
		/// this whole object, so these values go with it.
		/// </summary>
		private string _mstrCriterioInicial = "";
		private string _mstrCriterioFinal = "";

		#endregion

		#region "Propriedades Publicas"

		public eveSolicitacaoFerias()
		{
		}

		#region "Propriedades"

		public bool _xNovoRegistro
		{
			get { return _mblnNovoRegistro; }
		}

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
		/// Like sNext, sPreview and sLast, this runs a fixed option through fSearch with loading
		/// on. A returned row replaces the properties; no row resets them through sNew.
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
		/// Resets the request fields, including the link pid_RegistroFerias, and marks the object
		/// new. pid_SolicitacaoFerias keeps its current value.
		/// </summary>
		public void sNew()
		{
			pid_RegistroFerias = 0;
			pdt_PeriodoSolicitadoDe = System.DateTime.Now;
			pdt_PeriodoSolicitadoAte = System.DateTime.Now;
			pfl_AprovadoRH = false;
			pfl_AprovadoGestor = false;
			pds_MotivoReprovacaoRH = "";
			pds_MotivoReprovacaoGestor = "";
			_mblnNovoRegistro = true;
		}

		/// <summary>
		/// Marks the record as existing after a save that did not throw and loaded the properties,
		/// so a repeated call updates.
		/// </summary>
		public void fSave(bool PreencherPropriedades)
		{
			if ((_mblnNovoRegistro == false)) {
				fUpdate(PreencherPropriedades);
			}
			else if ((_mblnNovoRegistro == true)) {
				fInsert(PreencherPropriedades);
			}
			// With PreencherPropriedades false the flag stays as it was, so a new object keeps
			// sending INS on each save.
			if (PreencherPropriedades == true) {
				_mblnNovoRegistro = false;
			}
		}

		/// <summary>
		/// With loading on, a returned row refills the properties, and an empty result runs sNew
		/// and marks the object new.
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
		/// Returns the reader still open for the caller to close; mdrTemp keeps the same reference
		/// until the next call.
		/// </summary>
		public IDataReader fDataReader(string Opcao)
		{
			mdrTemp = null;
			Trans.clsSolicitacaoFeriasTrans oTran = new Trans.clsSolicitacaoFeriasTrans(_mcmd);
			try {
				mdrTemp = oTran.sp_SolicitacaoFerias(Opcao, this);
				return mdrTemp;
			}
			catch (Exception Ex) {
				_mstrMsg = ("Não foi possível executar a transação sp_SolicitacaoFerias(" + (Opcao + ",this)"));
				throw ET.ErrTrap(Ex, "eveSolicitacaoFerias.fDataReader(string Opcao)");
			}
		}

		/// <summary>
		/// A failed procedure call leaves no reader to close. A failed load closes the reader
		/// before the rethrow, and the normal path closes it at the end even when loading is off.
		/// </summary>
		public void fSearch(string Opcao, bool PreencherPropriedades)
		{
			mdrTemp = null;
			Trans.clsSolicitacaoFeriasTrans oTran = new Trans.clsSolicitacaoFeriasTrans(_mcmd);
			try {
				mdrTemp = oTran.sp_SolicitacaoFerias(Opcao, this);
			}
			catch (Exception Ex) {
				_mstrMsg = ("Não foi possível executar a transação sp_SolicitacaoFerias(" + (Opcao + ",this)"));
				throw ET.ErrTrap(Ex, "eveSolicitacaoFerias.fSearch(string Opcao, bool PreencherPropriedades)");
			}

			if (PreencherPropriedades == true) {
				try {
					sLoad();
				}
				catch (Exception Ex) {
					_mstrMsg = "Não foi possível carregar as propriedades";
					if ((mdrTemp != null)) { mdrTemp.Close(); }
					throw ET.ErrTrap(Ex, "eveSolicitacaoFerias.fSearch(string Opcao, bool PreencherPropriedades)");
				}
			}

			if ((mdrTemp != null)) {
				mdrTemp.Close();
			}

		}

		/// <summary>
		/// Builds one new clsSolicitacaoFerias for each row, without touching this object. A
		/// missing column or database null throws inside the loop, which closes the reader and
		/// drops the list; an empty result gives an empty list.
		/// </summary>
		public List<clsSolicitacaoFerias> fSearch(string Opcao)
		{
			mdrTemp = null;
			Trans.clsSolicitacaoFeriasTrans oTran = new Trans.clsSolicitacaoFeriasTrans(_mcmd);
			List<clsSolicitacaoFerias> olstSolFer = new List<clsSolicitacaoFerias>();
			try {
				mdrTemp = oTran.sp_SolicitacaoFerias(Opcao, this);
			}
			catch (Exception Ex) {
				_mstrMsg = "Não foi possível carregar as propriedades";
				throw ET.ErrTrap(Ex, "eveSolicitacaoFerias.fSearch(" + Opcao + ")");
			}

			while ((mdrTemp.Read() == true)) {
				try {
					clsSolicitacaoFerias oSolFerTemp = new clsSolicitacaoFerias();
					oSolFerTemp.pid_SolicitacaoFerias = mdrTemp.GetInt32(mdrTemp.GetOrdinal("id_SolicitacaoFerias"));
					oSolFerTemp.pid_RegistroFerias = mdrTemp.GetInt32(mdrTemp.GetOrdinal("id_RegistroFerias"));
					oSolFerTemp.pdt_PeriodoSolicitadoDe = mdrTemp.GetDateTime(mdrTemp.GetOrdinal("dt_PeriodoSolicitadoDe"));
					oSolFerTemp.pdt_PeriodoSolicitadoAte = mdrTemp.GetDateTime(mdrTemp.GetOrdinal("dt_PeriodoSolicitadoAte"));
					oSolFerTemp.pfl_AprovadoRH = mdrTemp.GetBoolean(mdrTemp.GetOrdinal("fl_AprovadoRH"));
					oSolFerTemp.pfl_AprovadoGestor = mdrTemp.GetBoolean(mdrTemp.GetOrdinal("fl_AprovadoGestor"));
					// The setter stores at most 200 characters, so a 250-character value from the
					// reader keeps only its first 200.
					oSolFerTemp.pds_MotivoReprovacaoRH = mdrTemp.GetString(mdrTemp.GetOrdinal("ds_MotivoReprovacaoRH"));
					oSolFerTemp.pds_MotivoReprovacaoGestor = mdrTemp.GetString(mdrTemp.GetOrdinal("ds_MotivoReprovacaoGestor"));
					// The employee name is filled only for list items; sLoad leaves
					// pnm_funcionario unchanged.
					oSolFerTemp.pnm_funcionario = mdrTemp.GetString(mdrTemp.GetOrdinal("nm_funcionario"));

					olstSolFer.Add(oSolFerTemp);
				}
				catch (Exception Ex) {
					_mstrMsg = "Não foi possível carregar as propriedades";
					if ((mdrTemp != null)) { mdrTemp.Close(); }
					throw ET.ErrTrap(Ex, "eveSolicitacaoFerias.fSearch(" + Opcao + ")");
				}
			}

			if ((mdrTemp != null)) {
				mdrTemp.Close();
			}

			return olstSolFer;
		}

		/// <summary>
		/// Reads only the first row. With no row, sNew runs, so an unmatched search leaves the
		/// object reset and flagged new.
		/// </summary>
		private void sLoad()
		{
			bool blnLeitura = mdrTemp.Read();
			if ((blnLeitura == false)) {
				sNew();
				return;
			}
			else if ((blnLeitura == true)) {
				pid_SolicitacaoFerias = mdrTemp.GetInt32(mdrTemp.GetOrdinal("id_SolicitacaoFerias"));
				pid_RegistroFerias = mdrTemp.GetInt32(mdrTemp.GetOrdinal("id_RegistroFerias"));
				pdt_PeriodoSolicitadoDe = mdrTemp.GetDateTime(mdrTemp.GetOrdinal("dt_PeriodoSolicitadoDe"));
				pdt_PeriodoSolicitadoAte = mdrTemp.GetDateTime(mdrTemp.GetOrdinal("dt_PeriodoSolicitadoAte"));
				pfl_AprovadoRH = mdrTemp.GetBoolean(mdrTemp.GetOrdinal("fl_AprovadoRH"));
				pfl_AprovadoGestor = mdrTemp.GetBoolean(mdrTemp.GetOrdinal("fl_AprovadoGestor"));
				pds_MotivoReprovacaoRH = mdrTemp.GetString(mdrTemp.GetOrdinal("ds_MotivoReprovacaoRH"));
				pds_MotivoReprovacaoGestor = mdrTemp.GetString(mdrTemp.GetOrdinal("ds_MotivoReprovacaoGestor"));
				_mblnNovoRegistro = false;
			}

		}

		/// <summary>
		/// Adds an entry, preceded by two line breaks, for each failed check, stores the text in
		/// _mstrMsg, and returns true if any check failed.
		/// </summary>
		private bool fVerificarDados()
		{
			string oMensagem = "";
			bool blnErro = false;

			if ((pid_SolicitacaoFerias == 0 && pid_SolicitacaoFerias != null)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.tnumid_SolicitacaoFerias";
				blnErro = true;
			}

			if ((pid_RegistroFerias == 0 && pid_RegistroFerias != null)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.tnumid_RegistroFerias";
				blnErro = true;
			}

			if ((pdt_PeriodoSolicitadoDe == null)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.tdtedt_PeriodoSolicitadoDe";
				blnErro = true;
			}

			if ((pdt_PeriodoSolicitadoAte == null)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.tdtedt_PeriodoSolicitadoAte";
				blnErro = true;
			}

			// A reason that is empty or only spaces counts as missing. sNew sets both reasons to
			// empty text, so an object just reset by sNew fails both of these checks.
			if ((pds_MotivoReprovacaoRH.Trim() == string.Empty)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.ttxtds_MotivoReprovacaoRH";
				blnErro = true;
			}

			if ((pds_MotivoReprovacaoGestor.Trim() == string.Empty)) {
				oMensagem = oMensagem + Environment.NewLine + Environment.NewLine;
				oMensagem = oMensagem + "Favor preencher o campo Me.ttxtds_MotivoReprovacaoGestor";
				blnErro = true;
			}

			_mstrMsg = oMensagem;

			return blnErro;
		}
		#endregion
		#endregion

	}
}
