/*
 * Wraps System.IO file and directory calls so that writing to a path never fails just because its
 * parent folder is missing. Every create, open, write and append method reaches CheckDirectory
 * before it touches the file, then hands off to the matching File call. The text methods share
 * DefaultSetting.Encoding. CopyAll and ReplaceAll walk a directory tree recursively, handling
 * files first and then subfolders, and mirror each folder name under the target. GetFullPath joins
 * path segments and resolves the result to an absolute path.
 */
using System.Collections.Generic;
using System.IO;

namespace Pridemex.NewFramework
{
    public static class FileHelper
    {
        /// <summary>
        /// 驗證路徑是否存在 
        /// </summary>
        /// <param name="path"></param>
        internal static void CheckDirectory(string path)
        {
            // For a bare file name such as "log.txt" the folder part is empty, so no directory is
            // created and the file lands relative to the current directory.
            string folder = Path.GetDirectoryName(path);
            if (folder.IsNotEmpty() && !Directory.Exists(folder))
            {
                // CreateDirectory builds every missing level at once, so "a/b/c/file.txt" creates
                // a, a/b and a/b/c in a single call.
                Directory.CreateDirectory(folder);
            }
        }
        /// <summary>
        /// 創建檔案並建立檔案流
        /// </summary>
        /// <param name="path">檔案路徑(包含檔名和附檔名)</param>
        /// <returns></returns>
        public static FileStream Create(string path)
        {
            CheckDirectory(path);
            return File.Create(path);
        }
        /// <summary>
        /// 創建檔案並指定緩衝區大小的檔案流
        /// </summary>
        /// <param name="path">檔案路徑(包含檔名和附檔名)</param>
        /// <param name="bufferSize">指定緩衝區大小</param>
        /// <returns></returns>
        public static FileStream Create(string path, int bufferSize)
        {
            CheckDirectory(path);
            return File.Create(path, bufferSize);
        }
        /// <summary>
        /// 開啟檔案
        /// </summary>
        /// <param name="path">檔案路徑(包含檔名和附檔名)</param>
        /// <returns></returns>
        public static FileStream Open(string path)
        {
            // Defaults to OpenOrCreate with ReadWrite, so a missing file is created empty.
            // File.Open without a share argument uses FileShare.None, which blocks other handles
            // to the file while this stream is open.
            return Open(path, FileMode.OpenOrCreate, FileAccess.ReadWrite);
        }
        /// <summary>
        /// 以指定模式開啟檔案
        /// </summary>
        /// <param name="path">檔案路徑(包含檔名和附檔名)</param>
        /// <param name="mode">檔案模式，預設為OpenOrCreate(已存在的檔案則開啟；未存在的檔案，先創建再開啟)</param>
        /// <returns></returns>
        public static FileStream Open(string path, FileMode mode)
        {
            CheckDirectory(path);
            return File.Open(path, mode);
        }
        /// <summary>
        /// 開啟檔案
        /// </summary>
        /// <param name="path">檔案路徑(包含檔名和附檔名)</param>
        /// <param name="mode">檔案模式，預設為OpenOrCreate(已存在的檔案則開啟；未存在的檔案，先創建再開啟)</param>
        /// <param name="access">檔案資料讀取/寫入模式，預設為ReadWrite(可以讀取或寫入檔案)</param>
        /// <returns></returns>
        public static FileStream Open(string path, FileMode mode, FileAccess access)
        {
            CheckDirectory(path);
            return File.Open(path, mode, access);
        }
        /// <summary>
        /// 開啟檔案
        /// </summary>
        /// <param name="path">檔案路徑(包含檔名和附檔名)</param>
        /// <param name="mode">檔案模式，預設為OpenOrCreate(已存在的檔案則開啟；未存在的檔案，先創建再開啟)</param>
        /// <param name="access">檔案資料讀取/寫入模式，預設為ReadWrite(可以讀取或寫入檔案)</param>
        /// <param name="share">檔案存取權限控制，預設為ReadWrite(允許多個Process對檔案進行讀取或寫入)</param>
        /// <returns></returns>
        public static FileStream Open(string path, FileMode mode, FileAccess access, FileShare share)
        {
            CheckDirectory(path);
            return File.Open(path, mode, access, share);
        }
        /// <summary>
        /// 檔案寫入，若檔案已存在則取代原內容(編碼預設為ISO-8859-1)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="contents"></param>
        public static void WriteAllText(string path, string contents)
        {
            CheckDirectory(path);
            // Text written here and by AppendAllText or AppendAllLines uses the same
            // DefaultSetting.Encoding, so later appends match the bytes already in the file.
            File.WriteAllText(path, contents, DefaultSetting.Encoding);
        }
        /// <summary>
        /// 檔案寫入，若檔案已存在則取代原內容
        /// </summary>
        /// <param name="path"></param>
        /// <param name="bytes"></param>
        public static void WriteAllBytes(string path, byte[] bytes)
        {
            CheckDirectory(path);
            File.WriteAllBytes(path, bytes);
        }
        /// <summary>
        /// 檔案寫入，若檔案已存在則取代原內容(編碼預設為ISO-8859-1)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="contents"></param>
        public static void WriteAllLines(string path, IEnumerable<string> contents)
        {
            CheckDirectory(path);
            File.WriteAllLines(path, contents, DefaultSetting.Encoding);
        }
        /// <summary>
        /// 檔案附加，若檔案已存在則附加於結尾(編碼預設為ISO-8859-1)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="contents"></param>
        public static void AppendAllText(string path, string contents)
        {
            CheckDirectory(path);
            File.AppendAllText(path, contents, DefaultSetting.Encoding);
        }
        /// <summary>
        /// 檔案附加，若檔案已存在則附加於結尾
        /// </summary>
        /// <param name="path"></param>
        /// <param name="bytes"></param>
        public static void AppendAllBytes(string path, byte[] bytes)
        {
            CheckDirectory(path);
            // FileMode.Append is accepted only together with FileAccess.Write. It creates the file
            // if it is absent and seeks to its end, so even an empty array leaves a new file in
            // place.
            using (FileStream fs = File.Open(path, FileMode.Append, FileAccess.Write))
            {
                foreach (byte b in bytes)
                {
                    fs.WriteByte(b);
                }
            }
        }
        /// <summary>
        /// 檔案附加，若檔案已存在則附加於結尾(編碼預設為ISO-8859-1)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="contents"></param>
        public static void AppendAllLines(string path, IEnumerable<string> contents)
        {
            CheckDirectory(path);
            File.AppendAllLines(path, contents, DefaultSetting.Encoding);
        }
        /// <summary>
        /// Copy整個目錄的檔案，當目標檔案已存在則覆寫
        /// </summary>
        /// <param name="sourceDir"></param>
        /// <param name="targetDir"></param>
        public static void CopyAll(string sourceDir, string targetDir)
        {
            CopyAll(sourceDir, targetDir, true);
        }
        /// <summary>
        /// Copy整個目錄的檔案
        /// </summary>
        /// <param name="sourceDir"></param>
        /// <param name="targetDir"></param>
        /// <param name="overwrite"></param>
        public static void CopyAll(string sourceDir, string targetDir, bool overwrite)
        {
            // When the source is missing, nothing happens: no exception is thrown and no target
            // directory is made.
            if (Directory.Exists(sourceDir))
            {
                if (!Directory.Exists(targetDir))
                {
                    Directory.CreateDirectory(targetDir);
                }
                //複製檔案到目標目錄
                foreach (string file in Directory.GetFiles(sourceDir))
                {
                    string destFile = Path.Combine(targetDir, Path.GetFileName(file));
                    // With overwrite false, an existing destination file makes File.Copy throw
                    // IOException, which stops the walk with the earlier files already copied.
                    File.Copy(file, destFile, overwrite);
                }
                //遞迴(Recursion)
                foreach (string folder in Directory.GetDirectories(sourceDir))
                {
                    string destFolder = Path.Combine(targetDir, Path.GetFileName(folder));
                    // Each subfolder maps to the same name under the target, so src/x/y.txt is
                    // copied to dst/x/y.txt.
                    CopyAll(folder, destFolder, overwrite);
                }
            }
        }
        /// <summary>
        /// 置換(Copy)整個目錄的檔案
        /// </summary>
        /// <param name="sourceDir"></param>
        /// <param name="targetDir"></param>
        /// <param name="backupDir"></param>
        public static void ReplaceAll(string sourceDir, string targetDir, string backupDir)
        {
            // A file not yet in the target is moved there; the folders under backupDir are not
            // created here.
            if (Directory.Exists(sourceDir))
            {
                if (!Directory.Exists(targetDir))
                {
                    Directory.CreateDirectory(targetDir);
                }
                //置換(Copy)檔案至目標目錄
                foreach (string file in Directory.GetFiles(sourceDir))
                {
                    // Both branches take the file out of the source, so after a run the source
                    // tree keeps only its folders.
                    string name = Path.GetFileName(file);
                    string targetFile = Path.Combine(targetDir, name);
                    if (File.Exists(targetFile))
                    {
                        // File.Replace puts the source contents at targetFile and moves the old
                        // target to the backup path. For example, S/a.txt over T/a.txt with backup
                        // K leaves the old T/a.txt at K/a.txt and removes S/a.txt.
                        File.Replace(file, targetFile, Path.Combine(backupDir, name));
                    }
                    else
                    {
                        File.Move(file, targetFile);
                    }
                }
                //遞迴(Recursion)
                foreach (string folder in Directory.GetDirectories(sourceDir))
                {
                    string name = Path.GetFileName(folder);
                    ReplaceAll(folder, Path.Combine(targetDir, name), Path.Combine(backupDir, name));
                }
            }
        }

        /// <summary>
        /// 取得完整路徑
        /// </summary>
        /// <param name="paths">路徑</param>
        /// <returns>完整路徑</returns>
        public static string GetFullPath(params string[] paths)
        {
            // Path.Combine drops every segment before a rooted one, and GetFullPath then resolves
            // ".." and relative parts against the current directory. For example, "C:\a", "..",
            // "b" gives "C:\b".
            return Path.GetFullPath(Path.Combine(paths));
        }
    }
}
