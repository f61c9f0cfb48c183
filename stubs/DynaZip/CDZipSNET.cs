// Stand-in for DynaZip's CDZipSNET (zip side of the commercial DynaZip library): builds, adds to and
// deletes from zip archives through SharpZipLib, with optional AES/ZipCrypto passwords.
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

public class CDZipSNET
{
    public enum ZIPRESPONSE
    {
        ZE_OK = 0, ZE_BUSY = 1, ZE_EOF = 2, ZE_FORM = 3, ZE_MEM = 4, ZE_LOGIC = 5, ZE_BIG = 6, ZE_NOTE = 7,
        ZE_TEST = 8, ZE_ABORT = 9, ZE_TEMP = 10, ZE_READ = 11, ZE_NONE = 12, ZE_NAME = 13, ZE_WRITE = 14,
        ZE_CREAT = 15, ZE_PARMS = 16, ZE_INCOMPLETE = 17, ZE_OPEN = 18, ZE_MEDIA = 19, ZE_MVPARMS = 20,
        ZE_MVUSAGE = 21, ZE_ENCRYPT_ERROR = 22
    }

    public enum ZIPACTION { ZIP_NOACTION = 0, ZIP_FRESHEN = 1, ZIP_DELETE = 2, ZIP_UPDATE = 3, ZIP_ADD = 4 }

    public delegate void ZipStatusHandler(string ItemName, int Percent, ref int bCancel);

    public event ZipStatusHandler ZipMajorStatus;

    public string ZIPFile { get; set; }
    /// <summary>Items to zip (files, directories or wildcard specs); for ZIP_DELETE, entry names.</summary>
    public List<string> ItemList { get; } = new List<string>();
    public List<string> ExcludeList { get; } = new List<string>();
    public string Comment { get; set; }
    public bool RecurseFlag { get; set; }
    public bool EncryptFlag { get; set; }
    public string EncryptCode { get; set; }
    /// <summary>Store names relative to this folder (null: relative to each item's own folder).</summary>
    public string RelativeTo { get; set; }
    public ZIPACTION ActionDZ { get; set; }

    public ZIPRESPONSE ZIPExecute()
    {
        if (string.IsNullOrEmpty(ZIPFile) || ItemList.Count == 0)
            return ZIPRESPONSE.ZE_PARMS;
        try
        {
            if (ActionDZ == ZIPACTION.ZIP_DELETE)
                return Delete();

            var files = new List<KeyValuePair<string, string>>();
            foreach (string item in ItemList)
                Collect(item, files);
            if (files.Count == 0)
                return ZIPRESPONSE.ZE_NONE;

            bool exists = File.Exists(ZIPFile);
            using (ZipFile zip = exists ? new ZipFile(ZIPFile) : ZipFile.Create(ZIPFile))
            {
                if (EncryptFlag && !string.IsNullOrEmpty(EncryptCode))
                    zip.Password = EncryptCode;
                zip.BeginUpdate();
                int n = 0;
                foreach (var f in files)
                {
                    // Freshen here skips files with no entry of that name and replaces every other
                    // entry whatever its date, and ZIP_UPDATE and ZIP_ADD both add or replace
                    // every collected file. In DynaZip, freshen and update replace an entry only
                    // when the file on disk is newer than it.
                    if (ActionDZ == ZIPACTION.ZIP_FRESHEN && zip.FindEntry(f.Value, true) < 0)
                        continue;
                    zip.Add(f.Key, f.Value);
                    int cancel = 0;
                    ZipMajorStatus?.Invoke(f.Key, ++n * 100 / files.Count, ref cancel);
                    if (cancel != 0) { zip.AbortUpdate(); return ZIPRESPONSE.ZE_ABORT; }
                }
                if (Comment != null)
                    zip.SetComment(Comment);
                zip.CommitUpdate();
            }
            return ZIPRESPONSE.ZE_OK;
        }
        catch (IOException) { return ZIPRESPONSE.ZE_WRITE; }
        catch (UnauthorizedAccessException) { return ZIPRESPONSE.ZE_CREAT; }
        catch (ZipException) { return ZIPRESPONSE.ZE_FORM; }
    }

    ZIPRESPONSE Delete()
    {
        if (!File.Exists(ZIPFile))
            return ZIPRESPONSE.ZE_OPEN;
        using (var zip = new ZipFile(ZIPFile))
        {
            zip.BeginUpdate();
            foreach (string name in ItemList)
            {
                ZipEntry e = zip.GetEntry(name.Replace('\\', '/'));
                if (e != null) zip.Delete(e);
            }
            zip.CommitUpdate();
        }
        return ZIPRESPONSE.ZE_OK;
    }

    void Collect(string item, List<KeyValuePair<string, string>> files)
    {
        if (Directory.Exists(item))
        {
            string root = RelativeTo ?? Path.GetDirectoryName(Path.GetFullPath(item).TrimEnd(Path.DirectorySeparatorChar));
            var opt = RecurseFlag ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (string f in Directory.GetFiles(item, "*", opt))
                Add(f, root, files);
            return;
        }
        string dir = Path.GetDirectoryName(item);
        if (string.IsNullOrEmpty(dir)) dir = ".";
        string spec = Path.GetFileName(item);
        if (spec.IndexOfAny(new[] { '*', '?' }) >= 0)
        {
            if (!Directory.Exists(dir)) return;
            var opt = RecurseFlag ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (string f in Directory.GetFiles(dir, spec, opt))
                Add(f, RelativeTo ?? Path.GetFullPath(dir), files);
        }
        else if (File.Exists(item))
            Add(item, RelativeTo ?? Path.GetDirectoryName(Path.GetFullPath(item)), files);
    }

    void Add(string file, string root, List<KeyValuePair<string, string>> files)
    {
        string full = Path.GetFullPath(file);
        foreach (string ex in ExcludeList)
            if (string.Equals(Path.GetFileName(full), ex, StringComparison.OrdinalIgnoreCase)) return;
        string name = full.StartsWith(root) ? full.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar, '/') : Path.GetFileName(full);
        files.Add(new KeyValuePair<string, string>(full, name.Replace('\\', '/')));
    }
}
