/*
 * Holds one user row of string fields and a birth date. Every setter replaces null with a default,
 * empty string for text and the current time for the date, so the getters never return null. The
 * event class reads and writes these properties when it loads rows or passes itself to the stored
 * procedure.
 */
using System;

namespace asp.Table
{
	public class clsCADUSUARIOS
	{
		private string _mID_CODIGO = "";
		private string _mDC_CPF = "";
		private string _mDC_LOGIN = "";
		private string _mDC_SENHA = "";
		private string _mDC_NOMECOMPLETO = "";
		/// <summary>
		/// Defaults to the object's creation time, not null, even though the type is nullable.
		/// </summary>
		private DateTime? _mDT_DATANASC = DateTime.Now;
		private string _mDC_EMAIL = "";


    
		public clsCADUSUARIOS()
		{
		}
        public string pID_CODIGO
        {
            get { return _mID_CODIGO; }
            set { _mID_CODIGO = (value == null ? string.Empty : value); }
        }
        public string pDC_CPF
        {
            get { return _mDC_CPF; }
            set { _mDC_CPF = (value == null ? string.Empty : value); }
        }
        public string pDC_LOGIN
        {
            get { return _mDC_LOGIN; }
            set { _mDC_LOGIN = (value == null ? string.Empty : value); }
        }
        public string pDC_SENHA
        {
            get { return _mDC_SENHA; }
            set { _mDC_SENHA = (value == null ? string.Empty : value); }
        }
        public string pDC_NOMECOMPLETO
        {
            get { return _mDC_NOMECOMPLETO; }
            set { _mDC_NOMECOMPLETO = (value == null ? string.Empty : value); }
        }
        public DateTime? pDT_DATANASC
        {
            get { return _mDT_DATANASC; }
            // Null becomes the time of this assignment, so the property cannot be cleared back to
            // null.
            set { _mDT_DATANASC = (value == null ? DateTime.Now : value); }
        }
        public string pDC_EMAIL
        {
            get { return _mDC_EMAIL; }
            set { _mDC_EMAIL = (value == null ? string.Empty : value); }
        }
	}
}
