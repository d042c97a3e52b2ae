/*
 * Holds one XML file's bare name, full path and a display label as a mutable value type.
 * XMLRhWebHollerithFiles fills it while scanning the payslip folder, and callers read fullPath to
 * open the chosen file.
 */
namespace classRHWEB.XML.XMLCommon
{
    public struct XMLFileName
    {
        string _nomeAmigavel;
        string _fullPath;
        string _fileName;

        /// <summary>
        /// Sets nomeAmigavel to an empty string. A default(XMLFileName) instead leaves all three
        /// fields null.
        /// </summary>
        public XMLFileName(string sfileName, string sfullPath)
        {
            _fullPath = sfullPath;
            _fileName = sfileName;
            _nomeAmigavel = "";
        }

        public XMLFileName(string sfileName, string sfullPath, string snomeAmigavel)
        {
            _fullPath = sfullPath;
            _fileName = sfileName;
            _nomeAmigavel = snomeAmigavel;
        }

        public string fullPath
        {
            get {
                return _fullPath;
            }
            set {
                _fullPath = value;
            }
        }

        public string fileName
        {
            get {
                return _fileName;
            }
            set {
                _fileName = value;
            }
        }

        public string nomeAmigavel
        {
            get {
                return _nomeAmigavel;
            }
            set {
                _nomeAmigavel = value;
            }
        }
    }
}
