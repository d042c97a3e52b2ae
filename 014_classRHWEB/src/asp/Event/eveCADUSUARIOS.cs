/*
 * Loads, saves and lists user records (code, CPF, login, password, full name, birth date, e-mail)
 * through sp_CADUSUARIOS on asp.Trans.clsCADUSUARIOSTrans, with an option code choosing each
 * action. Every data method builds a new Trans object around the shared command, keeps the
 * returned reader in mdrTemp and closes it before returning, except fDataReader. The new-record
 * flag ties the methods together: sNew sets it, sLoad clears it when a row is read, and fSave uses
 * it to pick INS or UPD. Failures leave a message in pMensagem and rethrow the exception that
 * ErrTrap returns.
 */
using System;
using System.Data;
using asp.Table;

using PRIDEMEX.General.Error;
using System.Configuration;
using System.Collections;

namespace asp.Event
{
	public class eveCADUSUARIOS:clsCADUSUARIOS
	{
		/// <summary>
		/// Reader shared by every data method; each one resets it to null before calling the
		/// procedure.
		/// </summary>
		IDataReader mdrTemp;
        private IDbCommand _mcmd;
		/// <summary>
		/// Built from the PathErrorLog app setting; whatever ErrTrap returns is the exception that
		/// gets thrown.
		/// </summary>
		private ErrorTrap ET = new ErrorTrap( System.Configuration.ConfigurationManager.AppSettings["PathErrorLog"] );
		/// <summary>
		/// Starts true, so a fresh instance saves with INS until a row is loaded or setUsuarioXML
		/// is called.
		/// </summary>
		private bool _mblnNovoRegistro = true;
		private string _mstrMsg = "";
		private string _mstrCriterioInicial = "";
		private string _mstrCriterioFinal = "";

		#region Construtor da Classe

		public eveCADUSUARIOS()
		{

		}
		#endregion

		#region Propriedades da Classe
		public bool _xNovoRegistro
		{
			get { return _mblnNovoRegistro; }
		}
        /// <summary>
        /// Marks the current values as an existing record, so the next fSave sends UPD instead of
        /// INS.
        /// </summary>
        public void setUsuarioXML()
        {
            _mblnNovoRegistro = false;
        }
        /// <summary>
        /// Every data method passes this command to a new Trans object, so assign it before calling
        /// any of them.
        /// </summary>
        public IDbCommand _xcmd
        {
            get { return this._mcmd; }
            set { this._mcmd = value; }
        }
        /// <summary>
        /// Holds the text of the last failure or validation; successful calls do not clear it.
        /// </summary>
        public string pMensagem
        {
            get { return _mstrMsg; }
        }
        public string _xCriterioInicial
        {
            get { return _mstrCriterioInicial; }
            set { _mstrCriterioInicial = value; }
        }

        public string _xCriterioFinal
        {
            get { return _mstrCriterioFinal; }
            set { _mstrCriterioFinal = value; }
        }
		#endregion

		#region Métodos da Classe

		/// <summary>
		/// Each of these four passes its code to fSearch with loading on, so the instance takes the
		/// values of the returned row, or is reset by sNew when there is none.
		/// </summary>
		public void sFirst()
		{
			this.fSearch("PRI",true);
		}

		public void sNext()
		{
			this.fSearch("PRO",true);
		}

		public void sPreview()
		{
			this.fSearch("ANT",true);
		}

		public void sLast()
		{
			this.fSearch("ULT",true);
		}

		public void sNew()
		{
            // The ID is cleared only when the instance held a loaded record; calling sNew twice
            // keeps an ID assigned in between.
            if (_mblnNovoRegistro == false)
            {
                this.pID_CODIGO = string.Empty;
            }
			this.pDC_CPF = string.Empty;
			this.pDC_LOGIN = string.Empty;
			this.pDC_SENHA = string.Empty;
			this.pDC_NOMECOMPLETO = string.Empty;
			// The birth date resets to the current time, not to an empty value.
			this.pDT_DATANASC = DateTime.Now;
			this.pDC_EMAIL = string.Empty;

			this._mblnNovoRegistro = true;
		}

		/// <summary>
		/// The flag picks the option: true sends INS and false sends UPD.
		/// </summary>
		public void fSave(bool PreencherPropriedades)
		{
			if( this._mblnNovoRegistro == false )
			{
				this.fUpdate(PreencherPropriedades);
			}
			else if( this._mblnNovoRegistro == true )
			{
				this.fInsert(PreencherPropriedades);
			}
			// This runs after the procedure and after sLoad, so it overrides any reset that sLoad
			// made through sNew: a save always leaves the instance in update mode.
			this._mblnNovoRegistro = false;
		}

		public void fDelete(bool PreencherPropriedades)
		{
			this.fSearch("DEL",PreencherPropriedades);
		}
		public void fUpdate(bool PreencherPropriedades)
		{
			this.fSearch("UPD",PreencherPropriedades);
		}
        public void fUpdate_2(bool PreencherPropriedades)
        {
            this.fSearch("UPD_2", PreencherPropriedades);
        }
        public void fInsert(bool PreencherPropriedades)
		{
			this.fSearch("INS",PreencherPropriedades);
		}

        /// <summary>
        /// Returns the reader still open; the caller must read and close it.
        /// </summary>
        public IDataReader fDataReader(string Opcao)
		{
			this.mdrTemp = null;

            asp.Trans.clsCADUSUARIOSTrans  clsCADUSUARIOSTransTemp = new asp.Trans.clsCADUSUARIOSTrans(_mcmd);

			try 
			{
				this.mdrTemp = clsCADUSUARIOSTransTemp.sp_CADUSUARIOS(Opcao,this);
				return( this.mdrTemp );
			}
			catch( Exception e )
			{
				this._mstrMsg   = "Não foi possível executar a transação sp_CADUSUARIOS("+ Opcao +",this)";
				throw( ET.ErrTrap( e, "eveCADUSUARIOS.fDataReader(string Opcao)" ) );
			}
		}

		/// <summary>
		/// With PreencherPropriedades false the procedure still runs, but the instance's values
		/// stay as they were.
		/// </summary>
		public void fSearch(string Opcao, bool PreencherPropriedades)
		{
			this.mdrTemp = null;

            asp.Trans.clsCADUSUARIOSTrans clsCADUSUARIOSTransTemp = new asp.Trans.clsCADUSUARIOSTrans(_mcmd);

			try 
			{
				 this.mdrTemp = clsCADUSUARIOSTransTemp.sp_CADUSUARIOS(Opcao,this);
			}
			catch( Exception e )
			{
				this._mstrMsg   = "Não foi possível executar a transação sp_CADUSUARIOS("+ Opcao +",this)";
				throw( ET.ErrTrap( e, "eveCADUSUARIOS.fSearch(string Opcao, bool PreencherPropriedades)" ) );
			}

			// sLoad reads only the first row; any further rows are discarded when the reader
			// closes.
			if( PreencherPropriedades == true )
			{
				try
				{
					this.sLoad();
				}
				catch( Exception e )
				{
					this._mstrMsg   = "Não foi possível carregar as propriedades";
					// Closes the reader before rethrowing, so a failed load does not leave the
					// reader open.
					if( this.mdrTemp != null ) { this.mdrTemp.Close(); }
					throw( ET.ErrTrap( e, "eveCADUSUARIOS.fSearch(string Opcao, bool PreencherPropriedades)" ) );
				}
			}

			if( this.mdrTemp != null )
			{
				this.mdrTemp.Close();
			}
		}

		/// <summary>
		/// Fills a separate clsCADUSUARIOS object for each row and leaves this instance's
		/// properties alone; with no rows it returns an empty list.
		/// </summary>
		public IEnumerable fSearch(string Opcao)
		{
			this.mdrTemp = null;

            asp.Trans.clsCADUSUARIOSTrans clsCADUSUARIOSTransTemp = new asp.Trans.clsCADUSUARIOSTrans(_mcmd);

			ArrayList arrayClsCADUSUARIOS = new ArrayList();
			
			try 
			{
				 this.mdrTemp = clsCADUSUARIOSTransTemp.sp_CADUSUARIOS(Opcao,this);
			}
			catch( Exception e )
			{
				this._mstrMsg   = "Não foi possível carregar as propriedades";
				throw( ET.ErrTrap( e, "eveCADUSUARIOS.fSearch(string Opcao)" ) );
			}

			while( this.mdrTemp.Read() )
			{
				try
				{
					clsCADUSUARIOS clsCADUSUARIOSTemp = new clsCADUSUARIOS();
					// GetString and GetDateTime throw on a NULL column, so a single NULL value
					// fails the whole call after the reader is closed.
					clsCADUSUARIOSTemp.pID_CODIGO = this.mdrTemp.GetString( this.mdrTemp.GetOrdinal("ID_CODIGO") );
					clsCADUSUARIOSTemp.pDC_CPF = this.mdrTemp.GetString( this.mdrTemp.GetOrdinal("DC_CPF") );
					clsCADUSUARIOSTemp.pDC_LOGIN = this.mdrTemp.GetString( this.mdrTemp.GetOrdinal("DC_LOGIN") );
					clsCADUSUARIOSTemp.pDC_SENHA = this.mdrTemp.GetString( this.mdrTemp.GetOrdinal("DC_SENHA") );
					clsCADUSUARIOSTemp.pDC_NOMECOMPLETO = this.mdrTemp.GetString( this.mdrTemp.GetOrdinal("DC_NOMECOMPLETO") );
					clsCADUSUARIOSTemp.pDT_DATANASC = this.mdrTemp.GetDateTime( this.mdrTemp.GetOrdinal("DT_DATANASC") );
					clsCADUSUARIOSTemp.pDC_EMAIL = Convert.ToString(this.mdrTemp.GetString( this.mdrTemp.GetOrdinal("DC_EMAIL") ));

					arrayClsCADUSUARIOS.Add( clsCADUSUARIOSTemp );
				}
				catch( Exception e )
				{
					this._mstrMsg   = "Não foi possível carregar as propriedades";
					if( this.mdrTemp != null ) { this.mdrTemp.Close(); }
					throw( ET.ErrTrap( e, "eveCADUSUARIOS.fSearch(string Opcao)" ) );
				}
			}

			if( this.mdrTemp != null )
			{
				this.mdrTemp.Close();
			}

			return( arrayClsCADUSUARIOS );
		}
		
		/// <summary>
		/// Moves the reader to its first row: when there is none it resets the fields through sNew;
		/// otherwise it copies the columns by name and clears the new-record flag.
		/// </summary>
		private void sLoad()
		{
			bool blnLeu = this.mdrTemp.Read();

			if( blnLeu == false )
			{
				this.sNew();
				return;
			}
			else if( blnLeu == true )
			{
				this.pID_CODIGO = this.mdrTemp.GetString( this.mdrTemp.GetOrdinal("ID_CODIGO") );
				this.pDC_CPF = this.mdrTemp.GetString( this.mdrTemp.GetOrdinal("DC_CPF") );
				this.pDC_LOGIN = this.mdrTemp.GetString( this.mdrTemp.GetOrdinal("DC_LOGIN") );
				this.pDC_SENHA = this.mdrTemp.GetString( this.mdrTemp.GetOrdinal("DC_SENHA") );
				this.pDC_NOMECOMPLETO = this.mdrTemp.GetString( this.mdrTemp.GetOrdinal("DC_NOMECOMPLETO") );
				this.pDT_DATANASC = this.mdrTemp.GetDateTime( this.mdrTemp.GetOrdinal("DT_DATANASC") );
				this.pDC_EMAIL = this.mdrTemp.GetString( this.mdrTemp.GetOrdinal("DC_EMAIL") );
				this._mblnNovoRegistro = false;

				return;
			}
			else
			{
				return;
			}
		}

		/// <summary>
		/// Returns true when any field is blank, for example when CPF and e-mail are both empty,
		/// and stores the joined messages in _mstrMsg.
		/// </summary>
		private bool fVerificarDados()
		{
			string strMensagem = "";
			bool flag = false;

			if(this.pID_CODIGO.Trim() == String.Empty )
			{
				// Each message is preceded by two line breaks, so even the first one starts with a
				// blank line.
				strMensagem = strMensagem + Environment.NewLine + Environment.NewLine;
				strMensagem = strMensagem + "Favor preencher o campo Me.ttxtID_CODIGO";
				flag = true;
			}
			if(this.pDC_CPF.Trim() == String.Empty )
			{
				strMensagem = strMensagem + Environment.NewLine + Environment.NewLine;
				strMensagem = strMensagem + "Favor preencher o campo Me.ttxtDC_CPF";
				flag = true;
			}
			if(this.pDC_LOGIN.Trim() == String.Empty )
			{
				strMensagem = strMensagem + Environment.NewLine + Environment.NewLine;
				strMensagem = strMensagem + "Favor preencher o campo Me.ttxtDC_LOGIN";
				flag = true;
			}
			if(this.pDC_SENHA.Trim() == String.Empty )
			{
				strMensagem = strMensagem + Environment.NewLine + Environment.NewLine;
				strMensagem = strMensagem + "Favor preencher o campo Me.ttxtDC_SENHA";
				flag = true;
			}
			if(this.pDC_NOMECOMPLETO.Trim() == String.Empty )
			{
				strMensagem = strMensagem + Environment.NewLine + Environment.NewLine;
				strMensagem = strMensagem + "Favor preencher o campo Me.ttxtDC_NOMECOMPLETO";
				flag = true;
			}
			if(this.pDT_DATANASC == null)
			{
				strMensagem = strMensagem + Environment.NewLine + Environment.NewLine;
				strMensagem = strMensagem + "Favor preencher o campo Me.tdteDT_DATANASC";
				flag = true;
			}
			if(this.pDC_EMAIL.Trim() == String.Empty )
			{
				strMensagem = strMensagem + Environment.NewLine + Environment.NewLine;
				strMensagem = strMensagem + "Favor preencher o campo Me.ttxtDC_EMAIL";
				flag = true;
			}

			this._mstrMsg= strMensagem;

			return( flag );
		}


		#endregion

	}
}
