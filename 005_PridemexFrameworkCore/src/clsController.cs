/*
 * Serves as the abstract base for record controllers: it carries the status, lock and control-code
 * columns shared by every record, plus an error collection, a change-log collection and the
 * parameters used by generic grid searches. Navigation and lock operations do not touch the
 * database themselves; each one calls the abstract getDataReader with an option byte, and the
 * concrete controller turns that byte into a query. Reflection helpers move values by matching
 * names between data readers, Windows Forms or Web Forms controls, and entity objects. fillClass
 * copies a data object into an event object. While doing so it logs the columns that changed and
 * checks and renews the cd_Controle code, which is derived from a hash of the column values.
 */
namespace Pridemex.Framework.Core
{
	/// <summary>
	/// Classe responsavel por manipular regras de negocio que puderem ser definidas antes de acessar os dados da aplicação
	/// </summary>

	using System;
	using System.Collections;
	using System.Data.SqlClient;
	using System.Configuration;
	using System.Reflection;
	using System.ComponentModel;
	using System.Linq;

	using System.Windows.Forms;
	using System.Web.UI.WebControls;


	using Pridemex.Framework.Core.General;
	using Pridemex.Framework.Core.Attribute;
	using PRIDEMEX.General.Error;
	using PRIDEMEX.General.Error.Collecion;
	using PRIDEMEX.General.Error.Class;
	using Pridemex.Framework.Core.Log.Collection;
	using Pridemex.Framework.Core.Log.Table;
	using Pridemex.Framework.Core.Log.Trans;
	using Pridemex.Framework.Core.Log.Event;
	using Pridemex.Framework.Util;
	using System.Data.Common;
	using System.Data;
	using System.Web;
	using Pridemex.Usuario.Integracao;
	using System.Web.Security;

	public abstract class clsController
	{
		#region Geral

		/// <summary>
		/// Backing field for _mGeneral. It is created on first use, and its HaveAttribute and
		/// getAttribute calls drive every attribute-based filter below.
		/// </summary>
		private clsGeneral __mGeneral;

		private clsGeneral _mGeneral
		{
			get { return __mGeneral ?? (__mGeneral = new clsGeneral()); }
		}

		/// <summary>
		/// Starts as true. Subclasses are expected to change it once a record has been loaded, and
		/// IsNewRecord reports it.
		/// </summary>
		protected bool _mNew = true;
		protected colError __mcolError;
		/// <summary>
		/// Created lazily, so every insert and read path sees a non-null collection. A setter may
		/// replace the collection, and ClearError then empties whichever instance is current.
		/// </summary>
		protected colError _mcolError
		{
			get { return __mcolError ?? (__mcolError = new colError()); }
			set { __mcolError = value; }
		}
		protected string _mMsg = "";
		private int? __mMinutoBloqueio = null;
		private ErrorTrap __mET = null;
		private DateTime? _mDt_UsuBloq = null;
		private string _mUsuarioLogado = string.Empty;
		/// <summary>
		/// Backing value for cd_Sr. It starts as "0" until a reader or a form assigns a status.
		/// </summary>
		protected string s = "0";
		protected DateTime _dt_Sr = DateTime.Now;
		/// <summary>
		/// Backing value for cd_Controle. The setter keeps it at 44 characters or fewer.
		/// </summary>
		protected string t = string.Empty;
		private string _idTela = string.Empty;
		private string _ids = string.Empty;
		private string _mNm_UsuBloq = null;
		private string _mBeginCriteriaString = "";
		private string _mEndCriteriaString = "";
		private string _mValorPesquisa = "";

		public DbCommand _xCmd { get; set; }

		protected DbDataReader r;
		protected colLog _mcolLog = new colLog();

		public void ClearError()
		{
			_mcolError.Clear();
		}

		/// <summary>
		/// Read from the MinutoBloqueio app setting once and then cached. A missing key arrives as
		/// a null string, which Convert.ToInt32 turns into 0, so a lock then counts only within its
		/// first minute.
		/// </summary>
		private int _mMinutoBloqueio
		{
			get
			{
				if (!__mMinutoBloqueio.HasValue)
				{
					__mMinutoBloqueio = Convert.ToInt32(ConfigurationManager.AppSettings["MinutoBloqueio"]);
				}
				return __mMinutoBloqueio.Value;
			}
		}

		/// <summary>
		/// Built lazily from the PathErrorLog app setting. Only the lock methods use it, to record
		/// failures.
		/// </summary>
		private ErrorTrap _mET
		{
			get
			{
				if (__mET == null)
				{
					__mET = new ErrorTrap(ConfigurationManager.AppSettings["PathErrorLog"]);
				}
				return __mET;
			}
		}

		public bool IsNewRecord
		{
			get { return _mNew; }
		}

		/// <summary>
		/// Método abstrato a ser modificado pelos controllers para criar um Novo Registro limpo da tabela atual
		/// </summary>
		public abstract void newRecord();

		/// <summary>
		/// Método abstrato a ser modificado pelos controllers para retornar o DataReader selecionado pelo Option lido por parâmetro
		/// </summary>
		public abstract DbDataReader getDataReader(byte _aOption, bool _aLoadRecord);

		/// <summary>
		/// Método abstrato a ser modificado pelo Controller da classe Controller para retornar o Tipo da Classe
		/// </summary>
		public abstract Type ThisType();

		public string Message { get { return _mMsg; } }

		public int rowsAffected { get; set; }

		public Type BaseClassType { get { return ThisType(); } }

		public ICollection pErrorCollection { get { return _mcolError.Values; } }

		[Updated(true)]
		[DisplayName("Status do Registro")]
		[Description("Status do Registro")]
		[Column]
		[Visible(false)]

		public object cd_Sr
		{
			get { return s; }
			set
			{
				if (value != null)
				{
					s = value.ToString();
				}
				else { s = null; }
			}
		}

		[Visible(false)]
		[Column]
		[Updated(true)]
		[Description("Data do Status do Registro")]
		[DisplayName("Data do Status do Registro")]
		public object dt_Sr
		{
			get { return _dt_Sr; }
			set
			{
				// A null or empty value is normalised to "", which the next check turns into the
				// current time. Any other text goes through Convert.ToDateTime and throws if it
				// cannot be parsed.
				if (String.IsNullOrEmpty(Convert.ToString(value)))
				{
					value = "";
				}

				if (Convert.ToString(value) == "") { _dt_Sr = DateTime.Now; return; }

				_dt_Sr = Convert.ToDateTime(value);
			}
		}

		[Column]
		[Updated(false)]
		[DisplayName("cd_Controle")]
		[Visible(true)]
		[Description("")]
		public object cd_Controle
		{
			get
			{
				// Converte o valor em string do cd_Controle para ter no maximo 44 caracteres.
				return t.Substring(0, (t.Length > 44 ? 44 : t.Length));
			}
			set
			{
				// A null value becomes "" so that the ToString calls below cannot fail. The result
				// is an empty control code.
				if (String.IsNullOrEmpty(Convert.ToString(value)))
				{
					value = "";
				}

				// Converte o valor em string para o cd_Controle ter no maximo 44 caracteres.
				t = value.ToString().Substring(0, (value.ToString().Length > 44 ? 44 : value.ToString().Length));
			}
		}

		public bool IsValidRecord { get; set; }

		public int MinutoBloqueio { get { return _mMinutoBloqueio; } }
		/// <summary>
		/// The getter re-reads the identity on every call. Outside a web request, or when no user
		/// is set, it returns an empty string.
		/// </summary>
		public string UsuarioLogado
		{
			get
			{
				if (HttpContext.Current == null)
				{
					_mUsuarioLogado = string.Empty;
				}
				else
				{
					_mUsuarioLogado = (HttpContext.Current.User == null ? string.Empty : HttpContext.Current.User.Identity.Name.ToString());
				}
				return _mUsuarioLogado;
			}
			// The assigned value is ignored. The field is overwritten with the current request
			// identity, so this setter needs HttpContext.Current and its User to be present.
			set { _mUsuarioLogado = HttpContext.Current.User.Identity.Name.ToString(); }
		}

		public string idTela { get { return _idTela; } set { _idTela = value; } }
		public string ids { get { return _ids; } set { _ids = value; } }

		[Description(" Usuário do Bloqueio")]
		[Updated(true)]
		[Visible(false)]
		[DisplayName("Usuário Bloqueio ")]
		[Column]
		public object nm_UsuBloq
		{
			get { return _mNm_UsuBloq; }
			set { if (value != null) { _mNm_UsuBloq = value.ToString(); } else { _mNm_UsuBloq = null; } }
		}

		[Description(" Data do Bloqueio")]
		[Visible(false)]
		[Updated(true)]
		[Column]
		[DisplayName("Data Bloqueio ")]
		public object dt_UsuBloq { get { return _mDt_UsuBloq; } set { if (value != null) { if (string.IsNullOrEmpty(value.ToString().Trim())) { _mDt_UsuBloq = null; return; } DateTime dtReturn; if (!DateTime.TryParse(value.ToString(), out dtReturn)) { insertError(ToString() + ".dt_UsuBloq", value, 2, "O campo dt_UsuBloq aceita apenas datas no formato \"dd/mm/aaaa\" (" + DateTime.Today.ToString("dd/MM/yyyy") + ")", ToString() + ".dt_UsuBloq", 0); return; } _mDt_UsuBloq = dtReturn; } else { _mDt_UsuBloq = null; } } }

		/// <summary>
		/// Reports whether another user still holds the lock. The elapsed time since dt_UsuBloq
		/// must have zero days and zero hours, and its minute part must be at most MinutoBloqueio.
		/// Example: locked 10 minutes ago with MinutoBloqueio 15 by a different user gives true.
		/// The same case 20 minutes later gives false. Because hours must be zero, a setting of 60
		/// or more still expires after one hour.
		/// </summary>
		public bool IsBlockedRecord()
		{
			TimeSpan ts = new TimeSpan(0, 0, 0);
			if (dt_UsuBloq == null) return false;
			ts = DateTime.Now.Subtract((DateTime)dt_UsuBloq);
			if (ts.Days == 0 && ts.Hours == 0 && ts.Minutes <= MinutoBloqueio)
			{
				if (nm_UsuBloq.ToString() != UsuarioLogado)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Option 253 is passed with loadRecord false, and the concrete getDataReader decides what
		/// it does. Any exception is swallowed. The error log receives _mMsg, not the caught
		/// exception.
		/// </summary>
		public void BlockRecord()
		{
			try
			{
				getDataReader(253, false);

			}
			catch
			{
				_mET.ErrTrap(new Exception(_mMsg), "clsController.BlockRecord()");
			}
		}

		public void UnblockRecord()
		{
			try
			{
				// The release request is sent only when the lock belongs to the logged-in user.
				// For any other user, or when nm_UsuBloq is null, nothing reaches getDataReader,
				// although a null value throws and is caught below.
				if (nm_UsuBloq.ToString() == UsuarioLogado)
				{
					getDataReader(254, false);
				}
			}
			catch
			{
				_mET.ErrTrap(new Exception(_mMsg), "clsController.UnblockRecord()");
			}
		}

		public void UnblockRecordByUser()
		{
			try
			{
				// Option 255 is sent without the owner check that UnblockRecord makes. As with the
				// other lock calls, failures are only logged.
				getDataReader(255, false);
			}
			catch
			{
				_mET.ErrTrap(new Exception(_mMsg), "clsController.UnblockRecordByUser()");
			}
		}
		public int pId { get; set; }

		public string pCriteriaBegin
		{
			get { return _mBeginCriteriaString; }
			set { _mBeginCriteriaString = value; }
		}

		public string pCriteriaEnd
		{
			get { return _mEndCriteriaString; }
			set { _mEndCriteriaString = value; }
		}

		public object pAuxiliarInt { get; set; }
		public object pAuxiliarInt2 { get; set; }
		public object pAuxiliarInt3 { get; set; }
		public bool pAuxiliarBoolean { get; set; }
		public bool pAuxiliarBoolean2 { get; set; }
		public bool pAuxiliarBoolean3 { get; set; }

		//pesquisas genéricas utilizando grid
		public string pPesquisaTabela { get; set; }
		public string pPesquisaCampo { get; set; }
		public string pPesquisaCondicao { get; set; }
		/// <summary>
		/// When pPesquisaCondicao is LIKE, in any letter case, the stored value is wrapped for a
		/// substring match. Example: "abc" becomes "%abc%". Every other condition, or none, returns
		/// the value unchanged.
		/// </summary>
		public string pPesquisaValor
		{
			get
			{
				string valorslts = _mValorPesquisa;

				if (!string.IsNullOrEmpty(pPesquisaCondicao))
				{
					valorslts = pPesquisaCondicao.ToUpper() == "LIKE" ? string.Format("%{0}%", _mValorPesquisa) : _mValorPesquisa;
				}

				return valorslts;
			}
			set { _mValorPesquisa = value; }
		}

		//enumerador para definir o sistema aonde a grid será pesquisada(tabelas)
		public enum pSistema : byte
		{
			CONTABILIDADE = 0,
			FOLHA = 1,
			COMPRAS = 2,
			ALMOXARIFADO = 3,
			SAUDE = 4,
			IPTU = 5,
			ISS = 6,
			EDUCACAO = 7,
			PATRIMONIO = 8
		}

		public pSistema pSiglaSistema { get; set; }

		public string pAuxiliarString1 { get; set; }
		public string pAuxiliarString2 { get; set; }
		public string pAuxiliarString3 { get; set; }
		public string pAuxiliarString4 { get; set; }
		public string pAuxiliarString5 { get; set; }
		public string pAuxiliarString6 { get; set; }
		public string pAuxiliarString7 { get; set; }
		public string pAuxiliarString8 { get; set; }

		public DateTime? pAuxiliarDateTime1 { get; set; }
		public DateTime? pAuxiliarDateTime2 { get; set; }
		public DateTime? pAuxiliarDateTime3 { get; set; }
		public DateTime? pAuxiliarDateTime4 { get; set; }
		public int? pAuxiliarInteger1 { get; set; }
		public int? pAuxiliarInteger2 { get; set; }
		#endregion

		#region Metodos de Busca
		/// <summary>
		/// Método para efetuar a seleção do Primeiro Registro da tabela atual
		/// </summary>
		public void firstRecord()
		{
			// Each navigation method passes its eOptions value with loadRecord true, so the
			// concrete controller both queries the record and loads it.
			getDataReader((byte)eOptions.Primeiro, true);
		}
		/// <summary>
		/// Método para efetuar a seleção do Próximo Registro da tabela atual
		/// </summary>
		public void nextRecord()
		{
			getDataReader((byte)eOptions.Proximo, true);
		}
		/// <summary>
		/// Método para efetuar a seleção do Registro Anterior da tabela atual
		/// </summary>

		public void previewRecord()
		{
			getDataReader((byte)eOptions.Anterior, true);
		}
		/// <summary>
		/// Método para efetuar a seleção do Último Registro da tabela atual
		/// </summary>

		public void lastRecord()
		{
			getDataReader((byte)eOptions.Ultimo, true);
		}
		#endregion
		#region Método de Erro

		public enum TiposMensagens : int
		{
			ERRO = 4,
			OK = 1,
			ALERTA = 2,
			INFORMACAO = 3
		}

		/// <summary>
		/// Shared by the whole collection. It holds only the kind set by the most recent
		/// insertError, insertAlerta, insertInformacao or insertConfirmacao call.
		/// </summary>
		public TiposMensagens tipoMensagem { get; set; }

		public void insertError(string mensagem)
		{
			tipoMensagem = TiposMensagens.ERRO;
			// The key joins the method name, the current count and the digit 1 as strings.
			// Example: with 2 entries already present the key is "insertError21", while the
			// numeric code argument is 3.
			insertError(MethodBase.GetCurrentMethod().Name + _mcolError.Count + 1, " ", _mcolError.Count + 1, mensagem, "", 0);
		}

		public void insertAlerta(string mensagem)
		{
			tipoMensagem = TiposMensagens.ALERTA;
			insertError(MethodBase.GetCurrentMethod().Name + _mcolError.Count + 1, " ", _mcolError.Count + 1, mensagem, "", 0);
		}

		public void insertInformacao(string mensagem)
		{
			tipoMensagem = TiposMensagens.INFORMACAO;
			insertError(MethodBase.GetCurrentMethod().Name + _mcolError.Count + 1, " ", _mcolError.Count + 1, mensagem, "", 0);
		}

		public void insertConfirmacao(string mensagem)
		{
			tipoMensagem = TiposMensagens.OK;
			insertError(MethodBase.GetCurrentMethod().Name + _mcolError.Count + 1, " ", _mcolError.Count + 1, mensagem, "", 0);
		}

		/// <summary>
		/// Wraps the values in a clsError and adds it under _ErrKey. Any exception from Add, such
		/// as one raised for a repeated key, is swallowed, so that message is lost without notice.
		/// </summary>
		protected void insertError(string _ErrKey, object _aErrValue, int _aErrorCode, string _aErrorDescription, string _aErrorSource, int _aErrorLineNumber)
		{

			clsError erro = new clsError();
			erro.ErrValue = _aErrValue;
			erro.ErrCode = _aErrorCode;
			erro.ErrDescription = _aErrorDescription;
			erro.ErrSource = _aErrorSource;
			erro.ErrLineNumber = _aErrorLineNumber;
			try
			{
				_mcolError.Add(_ErrKey, erro);
			}
			catch
			{
			}
		}

		protected void insertError(Exception ex)
		{
			// GetCurrentMethod names this overload, so the key is built as in insertError(string),
			// and only ex.Message is kept.
			insertError(MethodBase.GetCurrentMethod().Name + _mcolError.Count + 1, " ", _mcolError.Count + 1, ex.Message, "", 0);
		}

		#endregion Método de Erro
		#region Método de Log

		public ICollection pLogCollection
		{
			get { return _mcolLog.Values; }
			// Assigning this property replaces the collection with a new colLog and re-adds each
			// clsLog through insertLog. Entries are keyed by nm_Campo.
			set { _mcolLog = new colLog(); foreach (clsLog aLog in value) { insertLog(aLog); } }
		}

		protected void insertLog(clsLog aLog)
		{
			try
			{
				// The key is the field name, so logs for one field share a key. Exceptions from
				// Add are swallowed.
				_mcolLog.Add(aLog.nm_Campo.ToString(), aLog);
			}
			catch
			{

			}
		}
		public Pridemex.Framework.Core.Log.Collection.colLog getLogs()
		{
			return _mcolLog;
		}

		#endregion Método de Log
		#region "Método auxiliar de geração de código" -----------------

		public enum eOptions : byte
		{
			Primeiro = 0,
			Anterior = 1,
			Proximo = 2,
			Ultimo = 3
		}

		public enum eLogObjetoTipo : int { Form = 1, Table = 2 }

		public enum eLogCampoTipo : int { Text = 1, List = 2, TreeView = 3, Numeric = 4, CheckBox = 5, ComboBox = 6, Data = 7, Grid = 8, Coluna = 9 }

		public enum eLogAcao : short { Insercao = 1, Atualizacao = 2, Exclusao = 3, Relatorio = 4, Calculo = 5 }

		private object _LogAcao;
		private object _LogObjetoTipo;
		private object _LogCampoTipo;
		private object _LogUsuario;
		private object _LogNomeAplicativo;

		/// <summary>
		/// Efetua a seleção de todos os parâmetros passados para o método no banco
		/// </summary>
		protected void loadLogParams(eLogObjetoTipo CodigoLogObjetoTipo, eLogCampoTipo CodigoLogCampoTipo, eLogAcao CodigoLogAcao)
		{
			// Nothing is looked up when no change was logged. Otherwise three event lookups
			// resolve the action, object-type and field-type ids from their codes.
			if (pLogCollection.Count < 1) { return; }
			eveLogObjetoTipo objTipoEvent = new eveLogObjetoTipo();
			objTipoEvent.cd_ObjetoTipo = (short)CodigoLogObjetoTipo;
			eveLogCampoTipo campoTipoEvent = new eveLogCampoTipo();
			campoTipoEvent.cd_CampoTipo = (short)CodigoLogCampoTipo;
			eveLogAcao acaoEvent = new eveLogAcao();
			acaoEvent.cd_Acao = (short)CodigoLogAcao;

			MembershipUser user = null;
			Assembly ResultadoAssembly = Assembly.GetExecutingAssembly();

			objTipoEvent.getDataReader(clsLogObjetoTipoTrans.QueryOption.SelecionaDadosPorCodigo, true);
			campoTipoEvent.getDataReader(clsLogCampoTipoTrans.QueryOption.SelecionaDadosPorCodigo, true);
			acaoEvent.getDataReader(clsLogAcaoTrans.QueryOption.SelecionaDadosPorCodigo, true);

			_LogAcao = acaoEvent.id_Acao;
			_LogObjetoTipo = objTipoEvent.id_ObjetoTipo;
			_LogCampoTipo = campoTipoEvent.id_CampoTipo;

			// user is never assigned, so this branch always runs. It reads REMOTE_USER from the
			// current request, which requires HttpContext.Current, and prefixes it with "UR: ".
			if (user == null)
			{
				_LogUsuario = string.Format("UR: {0}", HttpContext.Current.Request.ServerVariables["REMOTE_USER"].ToString());
			}
			else
			{
				_LogUsuario = user.UserName;
			}
			_LogNomeAplicativo = ResultadoAssembly.FullName;
		}

		protected void saveLogs()
		{

		}

		#endregion
		#region Carrega DataReader para Class e Vice-Versa

		public void LoadClassTable(object _oContainer, object _ClassTable, object _Label = null)
		{
			string typeName = _oContainer.GetType().FullName;
			// Any reader type whose full name contains "DataReader", for example SqlDataReader, is
			// routed to the DbDataReader case. A container type that matches no case is ignored.
			if (typeName.IndexOf("DataReader") > -1)
				typeName = "System.Data.Common.DbDataReader";
			switch (typeName)
			{
				case "System.Data.Common.DbDataReader":
					LoadDataReader((DbDataReader)_oContainer, _ClassTable, _Label);
					break;
				case "System.Web.UI.WebControls.Panel":
					LoadWebForm((System.Web.UI.WebControls.Panel)_oContainer, _ClassTable);
					break;
				case "System.Windows.Forms.Panel":
				case "System.Windows.Forms.Form":
					LoadWindowsForm((System.Windows.Forms.Control)_oContainer, _ClassTable);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Copies each column of the current row into a same-named public settable property,
		/// matched without regard to case. DBNull becomes null. The first exception ends the loop
		/// silently, leaving later columns unassigned.
		/// </summary>
		public void LoadDataReader(DbDataReader _aDR, object _ClassTable, object _Label = null)
		{
			try
			{
				Type elementType = _ClassTable.GetType();
				String fieldName = String.Empty;

				for (int field = 0; field < _aDR.FieldCount; field++)
				{
					fieldName = _aDR.GetName(field);

					// A qualified name such as "Owner.col" is reduced to "col" only when this
					// controller's type name contains "Owner". Otherwise the dotted name stays and
					// no property will match it.
					if (fieldName.Contains("."))
					{
						if (this.GetType().Name.Contains(fieldName.Split('.')[0]))
							fieldName = fieldName.Split('.')[1];
					}

					// An optional label, such as a column prefix, is stripped from every column
					// name before the property lookup.
					if (_Label != null) fieldName = fieldName.Replace(_Label.ToString(), "");

					PropertyInfo p = elementType.GetProperty(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
					if (p != null)
					{
						if (p.GetSetMethod() != null)
						{
							object s = null;
							if (_aDR.IsDBNull(field) == false)
							{
								s = _aDR[field];
							}
							p.SetValue(_ClassTable, s, null);
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Copies each control's Text into the property of the same name, searching child controls
		/// recursively. GetValue(0) throws when no control matches, and that property is then
		/// skipped, as is any property that rejects a string.
		/// </summary>
		private void LoadWindowsForm(System.Windows.Forms.Control _oPanel, object _ClassTable)
		{
			Type elementType = _ClassTable.GetType();

			PropertyInfo[] propertys = elementType.GetProperties();
			Control tb;

			foreach (PropertyInfo pi in propertys)
			{
				tb = null;
				try
				{
					tb = (Control)_oPanel.Controls.Find(pi.Name, true).GetValue(0);
					try
					{
						pi.SetValue(_ClassTable, tb.Text, null);
					}
					catch { }
				}
				catch { }
			}
		}

		/// <summary>
		/// Only properties marked with ColumnAttribute are read. For each one the control's Date,
		/// then SelectedValue, then Value, then Text is tried, and the first member that does not
		/// throw wins. If none works, null is assigned. An exception from SetValue is not caught
		/// here and reaches the caller.
		/// </summary>
		private void LoadWebForm(System.Web.UI.WebControls.Panel _oPanel, object _ClassTable)
		{
			Type elementType = _ClassTable.GetType();

			PropertyInfo[] propertys = elementType.GetProperties();
			bool have = false;
			dynamic tb = null;

			if (_oPanel == null) { return; }

			foreach (PropertyInfo pi in propertys)
			{
				have = _mGeneral.HaveAttribute(pi, typeof(ColumnAttribute));
				if (have)
				{
					tb = _oPanel.FindControl(pi.Name);

					if (tb != null)
					{
						dynamic s = null;
						try { s = tb.Date; }
						catch
						{
							try { s = tb.SelectedValue; }
							catch
							{
								try { s = tb.Value; }
								catch
								{
									try { s = tb.Text; } catch { }
								}
							}
						}
						pi.SetValue(_ClassTable, s, null);
					}
				}
			}
		}

		/// <summary>
		/// Copies values from origin to destination for every destination property whose origin
		/// counterpart, matched without regard to case, carries ColumnAttribute. Failures are
		/// skipped property by property.
		/// </summary>
		public void LoadClass(object _ClassTableO, object _ClassTableD)
		{
			Type elementType = _ClassTableD.GetType();
			PropertyInfo[] propertys = elementType.GetProperties();
			PropertyInfo p;
			object o;
			Type bType = _ClassTableO.GetType();

			foreach (PropertyInfo pi in propertys)
			{
				try
				{
					p = bType.GetProperty(pi.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
					if (p != null)
					{
						if (_mGeneral.HaveAttribute(p, typeof(ColumnAttribute)))
						{
							o = p.GetValue(_ClassTableO, null);
							pi.SetValue(_ClassTableD, o, null);
						}
					}
				}
				catch { }
			}
		}

		#endregion

		#region Carregar Formulario
		public void LoadForm(object _oFrm, object _aEvent, Type _TableType, DbDataReader _aDR)
		{
			string typeName = _oFrm.GetType().FullName;
			// Any type other than a Windows Forms Panel or Form goes to the web path. The cast
			// there throws for anything that is not a Web Forms Panel.
			switch (typeName)
			{
				case "System.Windows.Forms.Panel":
				case "System.Windows.Forms.Form":
					LoadWindowsForm((System.Windows.Forms.Control)_oFrm, _aEvent, _TableType, _aDR);
					break;
				default:
					LoadWebForm((System.Web.UI.WebControls.Panel)_oFrm, _aEvent, _TableType, _aDR);
					break;
			}
		}

		/// <summary>
		/// Writes entity values into Windows Forms controls. A control named "lbl" plus the
		/// property name receives the DisplayName followed by ": ". Key properties are tinted
		/// PaleTurquoise, and VisibleAttribute sets control visibility.
		/// </summary>
		private void LoadWindowsForm(System.Windows.Forms.Control _oFrm, object _aEvent, Type _TableType, DbDataReader _aDR)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(_TableType);
			dynamic tb = null;

			foreach (PropertyInfo pi in _TableType.GetProperties())
			{
				try
				{
					PropertyDescriptor descriptor = properties[pi.Name];
					// set label para o Nome do Property
					try
					{
						tb = _oFrm.Controls.Find("lbl" + pi.Name, true).GetValue(0);
						tb.Text = descriptor.DisplayName + ": ";
					}
					catch { }
					// GetValue(0) throws when no control has this name. The outer catch then skips
					// the remaining steps for this property only.
					tb = _oFrm.Controls.Find(pi.Name, true).GetValue(0);


					dynamic v = pi.GetValue(_aEvent, null);
					try
					{
						tb.Text = (v == null ? "" : v.ToString());
					}
					catch { }
					bool isKey = _mGeneral.HaveAttribute(pi, typeof(KeyAttribute));

					if (isKey) tb.BackColor = System.Drawing.Color.PaleTurquoise;

					System.Attribute vl = _mGeneral.getAttribute(pi, typeof(VisibleAttribute));

					if (vl != null) tb.Visible = ((VisibleAttribute)vl).Visible;
				}
				catch { }
			}

			// Open reader columns run after the entity pass, so a column whose name matches a
			// control overwrites the text written from the entity.
			if (_aDR != null)
				if (_aDR.IsClosed == false)
				{
					for (short i = 0; i < _aDR.FieldCount; i++)
					{
						tb = _oFrm.Controls.Find(_aDR.GetName(i), true).FirstOrDefault();
						if (tb != null)
						{
							object v = _aDR[i];
							try
							{
								tb.Text = (v == null ? "" : v.ToString());
							}
							catch { }
						}
					}
				}
			properties = null;
		}

		/// <summary>
		/// The web counterpart of the loader above. Labels take the DisplayName through Text, or
		/// through Value without the ": " suffix. Values go through the same Date, SelectedValue,
		/// Value, Text cascade that LoadWebForm uses when reading, with null treated as "".
		/// </summary>
		private void LoadWebForm(System.Web.UI.WebControls.Panel _oFrm, object _aEvent, Type _TableType, DbDataReader _aDR)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(_TableType);
			dynamic tb = null, l = null;
			bool isKey = false;
			System.Attribute vl;

			foreach (PropertyInfo pi in _TableType.GetProperties())
			{
				PropertyDescriptor descriptor = properties[pi.Name];
				l = _oFrm.FindControl("lbl" + pi.Name);

				if (l != null)
				{
					try
					{
						l.Text = descriptor.DisplayName + ": ";
					}
					catch
					{
						try
						{
							l.Value = descriptor.DisplayName;
						}
						catch
						{
						}
					}
				}
				tb = _oFrm.FindControl(pi.Name);
				if (tb != null)
				{
					dynamic v = pi.GetValue(_aEvent, null);

					v = (v == null ? "" : v.ToString());
					try
					{
						// Dates are parsed in pt-BR culture, day before month. An empty or
						// non-date value throws here and falls through to SelectedValue.
						tb.Date = Convert.ToDateTime(v.ToString(), System.Globalization.CultureInfo.CreateSpecificCulture("pt-BR"));
					}
					catch
					{
						try
						{
							tb.SelectedValue = v.ToString();
						}
						catch
						{
							try
							{
								tb.Value = v.ToString();
							}
							catch
							{
								try
								{
									tb.Text = v.ToString();
								}
								catch
								{
								}
							}
						}
					}
					isKey = _mGeneral.HaveAttribute(pi, typeof(KeyAttribute));
					if (isKey)
					{
						try
						{
							// Read-only controls keep their own colour. The try protects against
							// controls that have no ReadOnly member.
							if (!tb.ReadOnly)
							{
								tb.BackColor = System.Drawing.Color.PaleTurquoise;
							}
						}
						catch
						{
						}
					}


					vl = _mGeneral.getAttribute(pi, typeof(VisibleAttribute));
				}
			}
			// As in the Windows version, open reader columns are applied afterwards and override
			// entity values for controls with matching names.
			if (_aDR != null)
			{
				if (_aDR.IsClosed == false)
				{
					dynamic v = null;
					for (short i = 0; i < _aDR.FieldCount; i++)
					{
						tb = _oFrm.FindControl(_aDR.GetName(i));

						if (tb != null)
						{
							v = _aDR[i];
							v = (v == null ? "" : v.ToString());
							try
							{
								tb.Date = Convert.ToDateTime(v.ToString(), System.Globalization.CultureInfo.CreateSpecificCulture("pt-BR"));
							}
							catch
							{
								try
								{
									tb.SelectedValue = v.ToString();
								}
								catch
								{
									try
									{
										tb.Value = v.ToString();
									}
									catch
									{
										try
										{
											tb.Text = v.ToString();
										}
										catch
										{
										}
									}
								}
							}
						}
					}
				}
			}
			properties = null;
		}
		#endregion

		#region Funções Genéricas
		/// <summary>
		/// Copies every ColumnAttribute property from the data object into the same-named property
		/// of the event object. Old and new values are compared as strings. For properties with
		/// UpdatedAttribute, the flag is set to whether the value changed, and a clsLog is queued
		/// for each change, with the table name from getTableName or ToString. The method then
		/// validates and renews the control code.
		/// </summary>
		public void fillClass(object _acDAO, object _aEvent)
		{
			Type elementType = _acDAO.GetType();

			Type bType = _aEvent.GetType();

			PropertyInfo p;

			PropertyInfo[] propertys = elementType.GetProperties();

			dynamic objtable;
			try
			{
				objtable = elementType.GetMethod("getTableName").Invoke(_acDAO, null);
			}
			catch
			{
				objtable = _acDAO.ToString();
			}

			string displayName = "";

			bool have = false;
			bool isKey = false;
			bool isIdentity = false;
			System.Attribute vl;
			System.Attribute displayNameVl;
			DateTime neveralteracao = DateTime.Now;

			string vBusca = string.Empty;
			string vNovo = string.Empty;
			int temp = 0;
			int codigoPRIDEMEX = clsPRIDEMEXGeral.CODIGO_PRIDEMEX;

			foreach (PropertyInfo pi in propertys)
			{
				try
				{
					have = _mGeneral.HaveAttribute(pi, typeof(ColumnAttribute));
					if (have)
					{
						isKey = _mGeneral.HaveAttribute(pi, typeof(KeyAttribute));
						isIdentity = _mGeneral.HaveAttribute(pi, typeof(IdentityAttribute));

						PropertyInfo e = bType.GetProperty(pi.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);

						object oBusca = e.GetValue(_aEvent, null);
						if (oBusca != null) { vBusca = oBusca.ToString(); } else { vBusca = string.Empty; }

						object oNovo = pi.GetValue(_acDAO, null);
						if (oNovo != null)
						{
							// For comparison and hashing, cd_pridemex is always taken as the fixed
							// CODIGO_PRIDEMEX constant. The object actually written to the event
							// object is still the original value.
							if (pi.Name.ToLower() == "cd_pridemex")
							{
								vNovo = codigoPRIDEMEX.ToString();
							}
							else
							{
								vNovo = oNovo.ToString();
							}
						}
						else
						{
							vNovo = string.Empty;
						}

						vl = _mGeneral.getAttribute(pi, typeof(UpdatedAttribute));
						// The hash sums the hash codes of the lower-cased values of all columns
						// except cd_Controle, keys and identities. An int sum wraps around in the
						// default unchecked context rather than throwing.
						if ((pi.Name != "cd_Controle") && (!isKey) && (!isIdentity))
						{
							temp += vNovo.ToLower().GetHashCode();
						}
						if (vl != null)
						{
							if (vBusca != vNovo)
							{
								((UpdatedAttribute)vl).Updated = true;
								displayNameVl = _mGeneral.getAttribute(pi, typeof(DisplayNameAttribute));
								if (displayNameVl != null) { displayName = ((DisplayNameAttribute)displayNameVl).DisplayName; } else { displayName = ""; }
								clsLog nLog = new clsLog();
								nLog.id_Acao = 0;
								nLog.id_ObjetoTipo = 0;
								nLog.id_CampoTipo = 0;
								nLog.nm_Objeto = objtable;
								nLog.nm_Campo = pi.Name;
								nLog.cp_Campo = displayName;
								nLog.vl_CampoColuna = oNovo;
								nLog.dt_Acao = neveralteracao;
								insertLog(nLog);
							}
							else
							{
								((UpdatedAttribute)vl).Updated = false;
							}
						}
						e.SetValue(_aEvent, oNovo, null);
					}
				}
				catch { }
			}

			try
			{
				clsCrypto _cCrypto;
				_cCrypto = new clsCrypto();
				// The stored code is read from the data object through the event type's
				// cd_Controle property. validation checks the hash of the constant joined with the
				// sum against that code using MD5, and the result is copied to the event object's
				// IsValidRecord.
				cd_Controle = bType.GetProperty("cd_Controle").GetValue(_acDAO, null).ToString().Trim();
				IsValidRecord = _cCrypto.getCryptoCodeValidate(string.Concat(codigoPRIDEMEX, temp).GetHashCode().ToString(), cd_Controle.ToString(), clsCrypto.eReturnAlgorithm.MD5);
				PropertyInfo _z = bType.GetProperty("IsValidRecord");
				_z.SetValue(_aEvent, IsValidRecord, null);
				// A new code is computed and written to the event object only when the old code
				// validated or was empty. A mismatched code is left untouched so that the record
				// stays flagged as invalid.
				if (IsValidRecord || (string.IsNullOrEmpty(cd_Controle.ToString())))
				{
					temp = string.Concat(codigoPRIDEMEX, temp).GetHashCode();
					cd_Controle = _cCrypto.getCryptoCode(temp.ToString(), clsCrypto.eReturnAlgorithm.MD5);

					PropertyInfo z = bType.GetProperty("cd_Controle");
					z.SetValue(_aEvent, cd_Controle, null);
				}
			}
			catch { }
		}
		#endregion Funções Genéricas

		#region Conversões

		public colError getErrors()
		{
			return _mcolError;
		}

		/// <summary>
		/// Each copied error gets a fresh GUID key, so it cannot collide with keys already in this
		/// collection. A null controller does nothing.
		/// </summary>
		public void AnexarColecaoErros(clsController controller)
		{
			if (controller == null) return;

			foreach (var chave in controller._mcolError.Keys)
			{
				var err = controller._mcolError[chave];
				this._mcolError.Add(Guid.NewGuid().ToString(), err);
			}
		}

		public string ConverterColecaoErroParaString(string delimitadorLinha)
		{
			var mensagemErro = string.Empty;

			foreach (var chave in this._mcolError.Keys)
			{
				var err = this._mcolError[chave];
				mensagemErro += err.ErrDescription + delimitadorLinha;
			}

			if (mensagemErro.Length > 0)
				mensagemErro = mensagemErro.Substring(0, mensagemErro.Length - (delimitadorLinha.Length));

			return mensagemErro;
		}

		/// <summary>
		/// Creates the target type through its parameterless constructor and copies every public
		/// property whose name matches one on this controller, without regard to case. On any
		/// exception the partly filled object is returned, or the type default if construction
		/// failed.
		/// </summary>
		public tipoConversao ConverterPara<tipoConversao>()
		{
			var destino = typeof(tipoConversao);
			var fonte = this.GetType();

			var result = default(tipoConversao);

			try
			{
				result = (tipoConversao)Activator.CreateInstance(destino);

				foreach (var prop in destino.GetProperties())
				{
					var source = fonte.GetProperty(prop.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
					if (source == null) continue;
					prop.SetValue(result, source.GetValue(this, null), null);
				}

				return result;
			}
			catch (Exception)
			{
			}

			return result;
		}
		#endregion
	}
}
