/*
 * Reads and writes a single parameter value, nr_qtd_meses, through sp_PARAMETROS on
 * asp.Trans.clsPARAMETROSTrans, with option codes choosing the action. The same shared reader,
 * new-record flag and message field link the methods in the same way: sNew sets the flag, sLoad
 * clears it when a row is read, and fSave chooses INS or UPD based on it. Every method except
 * fDataReader closes the reader before returning.
 */
using System;
using System.Data;
using asp.Table;

using PRIDEMEX.General.Error;
using System.Configuration;
using System.Collections;

namespace asp.Event
{
	public class evePARAMETROS:clsPARAMETROS
	{
		IDataReader mdrTemp;
        private IDbCommand _mcmd;
		/// <summary>
		/// Built from the PathErrorLog setting; each catch throws the exception returned by
		/// ErrTrap.
		/// </summary>
		private ErrorTrap ET = new ErrorTrap( System.Configuration.ConfigurationManager.AppSettings["PathErrorLog"] );
		/// <summary>
		/// True until a row is loaded or a save completes; fSave reads it to choose between INS and
		/// UPD.
		/// </summary>
		private bool _mblnNovoRegistro = true;
		private string _mstrMsg = "";
		private string _mstrCriterioInicial = "";
		private string _mstrCriterioFinal = "";

		#region Construtor da Classe

		public evePARAMETROS()
		{

		}
		#endregion

		#region Propriedades da Classe
		public bool _xNovoRegistro
		{
			get { return _mblnNovoRegistro; }
		}
        /// <summary>
        /// Handed to a new Trans object by every data method, so set it before any call.
        /// </summary>
        public IDbCommand _xcmd
        {
            get { return this._mcmd; }
            set { this._mcmd = value; }
        }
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

			// Zero is also the value that fVerificarDados treats as unfilled, so validation right
			// after sNew returns true.
			this.pnr_qtd_meses = 0;

			this._mblnNovoRegistro = true;
		}

		/// <summary>
		/// When the flag is true it sends INS, and otherwise UPD.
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
			// Forces update mode even when sLoad found no row and sNew had set the flag back to
			// true.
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
		public void fInsert(bool PreencherPropriedades)
		{
			this.fSearch("INS",PreencherPropriedades);
		}

        /// <summary>
        /// Returns the open reader without reading or closing it; the caller owns it.
        /// </summary>
        public IDataReader fDataReader(string Opcao)
		{
			this.mdrTemp = null;

            asp.Trans.clsPARAMETROSTrans  clsPARAMETROSTransTemp = new asp.Trans.clsPARAMETROSTrans(_mcmd);

			try 
			{
				this.mdrTemp = clsPARAMETROSTransTemp.sp_PARAMETROS(Opcao,this);
				return( this.mdrTemp );
			}
			catch( Exception e )
			{
				this._mstrMsg   = "Não foi possível executar a transação sp_PARAMETROS("+ Opcao +",this)";
				throw( ET.ErrTrap( e, "evePARAMETROS.fDataReader(string Opcao)" ) );
			}
		}

		/// <summary>
		/// Runs the procedure; when loading is requested it copies only the first row into the
		/// instance, then closes the reader on both success and load failure.
		/// </summary>
		public void fSearch(string Opcao, bool PreencherPropriedades)
		{
			this.mdrTemp = null;

            asp.Trans.clsPARAMETROSTrans clsPARAMETROSTransTemp = new asp.Trans.clsPARAMETROSTrans(_mcmd);

			try 
			{
				 this.mdrTemp = clsPARAMETROSTransTemp.sp_PARAMETROS(Opcao,this);
			}
			catch( Exception e )
			{
				this._mstrMsg   = "Não foi possível executar a transação sp_PARAMETROS("+ Opcao +",this)";
				throw( ET.ErrTrap( e, "evePARAMETROS.fSearch(string Opcao, bool PreencherPropriedades)" ) );
			}

			if( PreencherPropriedades == true )
			{
				try
				{
					this.sLoad();
				}
				catch( Exception e )
				{
					this._mstrMsg   = "Não foi possível carregar as propriedades";
					if( this.mdrTemp != null ) { this.mdrTemp.Close(); }
					throw( ET.ErrTrap( e, "evePARAMETROS.fSearch(string Opcao, bool PreencherPropriedades)" ) );
				}
			}

			if( this.mdrTemp != null )
			{
				this.mdrTemp.Close();
			}
		}

		/// <summary>
		/// Returns a list with one new clsPARAMETROS per row; an empty result gives an empty list,
		/// and this instance's values stay unchanged.
		/// </summary>
		public IEnumerable fSearch(string Opcao)
		{
			this.mdrTemp = null;

            asp.Trans.clsPARAMETROSTrans clsPARAMETROSTransTemp = new asp.Trans.clsPARAMETROSTrans(_mcmd);

			ArrayList arrayClsPARAMETROS = new ArrayList();
			
			try 
			{
				 this.mdrTemp = clsPARAMETROSTransTemp.sp_PARAMETROS(Opcao,this);
			}
			catch( Exception e )
			{
				this._mstrMsg   = "Não foi possível carregar as propriedades";
				throw( ET.ErrTrap( e, "evePARAMETROS.fSearch(string Opcao)" ) );
			}

			while( this.mdrTemp.Read() )
			{
				try
				{
					clsPARAMETROS clsPARAMETROSTemp = new clsPARAMETROS();
					// GetInt32 throws on a NULL or non-integer column; the catch closes the reader
					// and rethrows.
					clsPARAMETROSTemp.pnr_qtd_meses = this.mdrTemp.GetInt32( this.mdrTemp.GetOrdinal("nr_qtd_meses") );

					arrayClsPARAMETROS.Add( clsPARAMETROSTemp );
				}
				catch( Exception e )
				{
					this._mstrMsg   = "Não foi possível carregar as propriedades";
					if( this.mdrTemp != null ) { this.mdrTemp.Close(); }
					throw( ET.ErrTrap( e, "evePARAMETROS.fSearch(string Opcao)" ) );
				}
			}

			if( this.mdrTemp != null )
			{
				this.mdrTemp.Close();
			}

			return( arrayClsPARAMETROS );
		}
		
		/// <summary>
		/// When no row is read it resets through sNew; otherwise it copies nr_qtd_meses and clears
		/// the new-record flag.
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
				this.pnr_qtd_meses = this.mdrTemp.GetInt32( this.mdrTemp.GetOrdinal("nr_qtd_meses") );
				this._mblnNovoRegistro = false;

				return;
			}
			else
			{
				return;
			}
		}

		/// <summary>
		/// Returns true and stores the message when the month count is 0; for any other value,
		/// including negatives, it returns false with an empty message.
		/// </summary>
		private bool fVerificarDados()
		{
			string strMensagem = "";
			bool flag = false;

			if(this.pnr_qtd_meses == 0)
			{
				strMensagem = strMensagem + Environment.NewLine + Environment.NewLine;
				strMensagem = strMensagem + "Favor preencher o campo Me.tnumnr_qtd_meses";
				flag = true;
			}

			this._mstrMsg= strMensagem;

			return( flag );
		}


		#endregion

	}
}
