/*
 * Holds one uploaded file's bytes, name, content type, length and validity; the class is
 * serializable, but the Content stream is marked NonSerialized and is left out.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace Pridemex.NewFramework.Web.Controls
{
    [Serializable()]
    [ToolboxItem(false)]
    public class QuickUploadFile
    {
        public byte[] FileBytes { get; set; }
        public string FileName { get; set; }
        public string ContentType { get; set; }
        public long ContentLength { get; set; }
        [NonSerialized]
        private Stream _content;
        public Stream Content { get { return _content; } set { _content = value; } }
        public bool IsValid { get; set; }
    }
}
