/*
 * Contract for an archive named by FileName, holding streams keyed by their path inside it.
 */
using System.Collections.Generic;
using System.IO;

namespace Pridemex.NewFramework
{
    public interface IZipFile
    {
        string FileName { get; set; }

        void AddFile(string path, Stream stream);

        void RemoveFile(string path);

        Dictionary<string, Stream> GetFiles();
    }
}
