/*
 * Reads and writes zip archives on disk through two implementations of the same operations:
 * PackageZipFile uses System.IO.Packaging parts and IonicZipFile uses DotNetZip entries.
 * BaseZipFile holds the archive path and the CheckFile guard, which RemoveFile and GetFiles call
 * before opening; AddFile skips it because it may create the archive. Each operation opens the
 * archive, does its work and closes it, so no handle stays open between calls. GetFiles copies
 * every entry into a MemoryStream keyed by path, so the data stay readable after the archive
 * closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using Ionic.Zip;
using Ionic.Zlib;

namespace Pridemex.NewFramework
{
    public class BaseZipFile
    {
        public BaseZipFile()
        { }

        public BaseZipFile(string fileName)
        {
            this.FileName = fileName;
        }

        public string FileName { get; set; }

        protected void CheckFile()
        {
            // The name check comes before File.Exists, so a blank name reports
            // ArgumentNullException rather than FileNotFoundException.
            if (FileName.IsEmpty())
            {
                throw new ArgumentNullException("FileName");
            }

            if (File.Exists(FileName) == false)
            {
                throw new FileNotFoundException();
            }
        }
    }

    /// <summary>
    /// Manipula um arquivo zip.
    /// </summary>
    public class PackageZipFile : BaseZipFile, IZipFile
    {
        public PackageZipFile()
        { }

        public PackageZipFile(string fileName)
            : base(fileName)
        { }

        public void AddFile(string path, Stream stream)
        {
            if (path.IsEmpty()) return;

            // OpenOrCreate lets the first AddFile create the archive, which is why CheckFile is
            // not called here.
            using (Package package = Package.Open(FileName, FileMode.OpenOrCreate))
            {
                Uri uri = CreatePartUri(path);
                // CreatePart throws when the part already exists, so an older part with the same
                // URI is deleted first, making AddFile a replace.
                if (package.PartExists(uri))
                {
                    package.DeletePart(uri);
                }

                // The part gets an empty content type. The source stream is copied from its
                // current position and left open for the caller.
                PackagePart packagePart = package.CreatePart(uri, string.Empty, CompressionOption.Maximum);
                using (Stream dest = packagePart.GetStream())
                {
                    stream.CopyTo(dest);
                }
            }
        }

        public void RemoveFile(string path)
        {
            CheckFile();

            if (path.IsEmpty()) return;

            using (Package package = Package.Open(FileName, FileMode.Open))
            {
                Uri uri = CreatePartUri(path);
                if (package.PartExists(uri))
                {
                    package.DeletePart(uri);
                }
            }
        }

        public Dictionary<string, Stream> GetFiles()
        {
            Dictionary<string, Stream> result = new Dictionary<string, Stream>();
            CheckFile();

            using (Package package = Package.Open(FileName, FileMode.Open))
            {
                PackagePartCollection collection = package.GetParts();
                foreach (PackagePart package_part in collection)
                {
                    string name = GetPath(package_part.Uri);
                    // The data are copied to memory because part streams cannot be used after the
                    // package closes at the end of the using block.
                    MemoryStream stream = package_part.GetStream().CopyToMemory();

                    result.Add(name, stream);
                }
            }

            return result;
        }

        private static string GetPath(Uri uri)
        {
            string value = uri.OriginalString;
            if (value.StartsWith("/", StringComparison.Ordinal))
            {
                value = value.Substring(1);
            }
            // Reverses CreatePartUri: "/docs/a%20b.txt" loses its leading slash, gets platform
            // separators and is unescaped, giving docs\a b.txt on Windows.
            return Uri.UnescapeDataString(value.Replace('/', Path.DirectorySeparatorChar));
        }

        private static Uri CreatePartUri(string path)
        {
            // PackUriHelper.CreatePartUri needs a relative URI and adds the leading slash, so
            // docs/a b.txt becomes /docs/a%20b.txt.
            Uri uri = new Uri(path, UriKind.Relative);
            return PackUriHelper.CreatePartUri(uri);
        }
    }

    /// <summary>
    /// Manipula um arquivo zip.
    /// </summary>
    public class IonicZipFile : BaseZipFile, IZipFile
    {
        public IonicZipFile()
        { }

        public IonicZipFile(string fileName)
            : base(fileName)
        { }

        public void AddFile(string path, Stream stream)
        {
            if (path.IsEmpty()) return;

            // The name-based constructor reads an existing archive, and Save writes it out,
            // creating the file on first use.
            using (ZipFile zip = new ZipFile(FileName))
            {
                zip.CompressionLevel = CompressionLevel.BestCompression;
                if (zip[path] != null)
                {
                    zip.RemoveEntry(path);
                }

                // Entries are stored with ã and õ replaced by a and o, so relatório/ação.txt is
                // kept as relatório/acao.txt. Both the given name and the mapped name are removed
                // first, so the new entry replaces any older one.
                var entryName = path.Replace("ã", "a").Replace("õ", "o");
                if (zip[entryName] != null)
                {
                    zip.RemoveEntry(entryName);
                }

                // AddEntry reads the stream when Save runs, so the stream must stay readable until
                // the Save call below returns.
                zip.AddEntry(entryName, stream);
                zip.Save();
            }
        }

        public void RemoveFile(string path)
        {
            CheckFile();

            if (path.IsEmpty()) return;

            using (ZipFile zip = ZipFile.Read(FileName))
            {
                // No ã/õ mapping happens here, so callers must pass the name exactly as AddFile
                // stored it.
                zip.RemoveEntry(path);
                zip.Save();
            }
        }

        public Dictionary<string, Stream> GetFiles()
        {
            Dictionary<string, Stream> result = new Dictionary<string, Stream>();
            CheckFile();

            using (ZipFile zip = ZipFile.Read(FileName))
            {
                foreach (var zipEntry in zip.Entries)
                {
                    // Directory entries carry no data and are left out of the result.
                    if (zipEntry.IsDirectory == false)
                    {
                        MemoryStream stream = zipEntry.OpenReader().CopyToMemory();
                        result.Add(zipEntry.FileName, stream);
                    }
                }
            }

            return result;
        }
    }
}
