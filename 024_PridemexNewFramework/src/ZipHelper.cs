/*
 * Static front for IonicZipFile: each call opens the archive by name and does one add, remove or
 * listing. Calls return without action when a required name is empty.
 */
using System.Collections.Generic;
using System.IO;

namespace Pridemex.NewFramework
{
    public static class ZipHelper
    {
        public static void AddFile(string zipName, string fileName)
        {
            if (zipName.IsEmpty() || fileName.IsEmpty()) return;
            // A source file that does not exist is skipped without error.
            if (File.Exists(fileName))
            {
                FileStream fileStream = new FileStream(fileName, FileMode.Open);
                var zip = new IonicZipFile(zipName);
                // The entry path is the file name exactly as passed in.
                zip.AddFile(fileName, fileStream);
            }
        }
        public static void AddFile(string zipName, string path, Stream fileStream)
        {
            if (zipName.IsEmpty() || path.IsEmpty()) return;
            var zip = new IonicZipFile(zipName);
            zip.AddFile(path, fileStream);
        }
        public static void RemoveFile(string zipName, string path)
        {
            if (zipName.IsEmpty() || path.IsEmpty()) return;
            var zip = new IonicZipFile(zipName);
            zip.RemoveFile(path);
        }
        public static Dictionary<string, Stream> GetFiles(string zipName)
        {
            Dictionary<string, Stream> result = new Dictionary<string, Stream>();
            // An empty name returns an empty dictionary without touching any archive.
            if (zipName.IsEmpty()) return result;
            var zip = new IonicZipFile(zipName);
            // Returns the archive's own mapping, not the dictionary created above.
            return zip.GetFiles();
        }
    }
}
