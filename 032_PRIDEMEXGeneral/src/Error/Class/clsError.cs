/*
 * Holds the details of one error: a value of any type, a numeric code, a description, a source and
 * a line number. Text fields start empty and numbers start at zero. Nothing links the fields, and
 * callers fill whichever ones they need.
 */
using System;

namespace PRIDEMEX.General.Error.Class
{
    public class clsError
    {
        /// <summary>
        /// Untyped slot for any value tied to the error. It is null until a caller sets it.
        /// </summary>
        private Object _Value;
        public Object ErrValue
        {
            get { return _Value; }
            set { _Value = value;  }
        }

        private int _cd_Error = 0;
        public int ErrCode
        {
            get { return _cd_Error ; }
            set { _cd_Error = value; }
        }

        private string _ds_Error = "";
        public string ErrDescription
        {
            get { return _ds_Error; }
            set { _ds_Error = value; }
        }

        private string _ds_Source = "";
        public string ErrSource
        {
            get { return _ds_Source; }
            set { _ds_Source = value; }
        }
        
        private int _nr_LineNumber = 0;
        public int ErrLineNumber
        {
            get { return _nr_LineNumber; }
            set { _nr_LineNumber = value; }
        }
    }
}
