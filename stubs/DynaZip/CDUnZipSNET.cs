// Stand-in for DynaZip's CDUnZipSNET (unzip side of the commercial DynaZip library): lists, counts,
// extracts and reads archive members through SharpZipLib, with optional passwords.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;

public class CDUnZipSNET
{
    public enum UNZIPRESPONSE
    {
        UE_OK = 0, UE_EOF = 2, UE_STRUCT = 3, UE_NOFILE = 9, UE_DECRYPT_ERROR = 22, UE_OUTPUT = 28, UE_OPEN = 29,
        UE_BADCRC = 39, UE_ABORT = 40, UE_BADKEY = 44, UE_CANCEL = 48, UE_SKIP = 49
    }

    public string ZIPFile { get; set; }
    public string Destination { get; set; }
    /// <summary>Wildcard spec of members to act on ("*.*" or empty: all).</summary>
    public string Filespec { get; set; }
    public bool OverWriteFlag { get; set; }
    /// <summary>Extract every member straight into Destination, without its folder names.</summary>
    public bool NoDirectoryNamesFlag { get; set; }
    public bool RecurseFlag { get; set; } = true;
    public bool DecryptFlag { get; set; }
    public string DecryptCode { get; set; }
    /// <summary>Names of the files written by the last UnZIPExecute.</summary>
    public List<string> ExtractedFiles { get; } = new List<string>();

    public UNZIPRESPONSE UnZIPExecute()
    {
        ExtractedFiles.Clear();
        if (string.IsNullOrEmpty(ZIPFile) || !File.Exists(ZIPFile))
            return UNZIPRESPONSE.UE_OPEN;
        bool crypted = false;
        try
        {
            using (var zip = Open())
            {
                int found = 0;
                foreach (ZipEntry e in zip)
                {
                    if (!e.IsFile || !Matches(e.Name)) continue;
                    found++;
                    crypted = e.IsCrypted;
                    string rel = NoDirectoryNamesFlag ? Path.GetFileName(e.Name) : e.Name.Replace('/', Path.DirectorySeparatorChar);
                    string target = Path.Combine(Destination ?? ".", rel);
                    if (File.Exists(target) && !OverWriteFlag) continue;
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
                    var crc = new Crc32();
                    using (Stream s = zip.GetInputStream(e))
                    using (var o = File.Create(target))
                    {
                        var block = new byte[81920];
                        int read;
                        while ((read = s.Read(block, 0, block.Length)) > 0)
                        {
                            crc.Update(new ArraySegment<byte>(block, 0, read));
                            o.Write(block, 0, read);
                        }
                    }
                    // SharpZipLib's ZipFile does not check the data it inflated against the member's CRC (an AES
                    // member has its own authentication code and may leave its CRC 0).
                    if (e.HasCrc && e.AESKeySize == 0 && crc.Value != e.Crc)
                        return crypted ? UNZIPRESPONSE.UE_BADKEY : UNZIPRESPONSE.UE_BADCRC;
                    ExtractedFiles.Add(target);
                }
                return found == 0 ? UNZIPRESPONSE.UE_NOFILE : UNZIPRESPONSE.UE_OK;
            }
        }
        // A wrong key passes the one-byte key check one time in 256; the member's data then fails to inflate or to match its CRC.
        catch (Exception ex) when (crypted && !(ex is IOException)) { return UNZIPRESPONSE.UE_BADKEY; }
        catch (ZipException ex) { return IsPasswordError(ex) ? UNZIPRESPONSE.UE_BADKEY : UNZIPRESPONSE.UE_STRUCT; }
        catch (IOException) { return UNZIPRESPONSE.UE_OUTPUT; }
    }

    /// <summary>Reads the first member matching Filespec into memory (null when there is none).</summary>
    public MemoryStream UnZIPToMemory()
    {
        using (var zip = Open())
        {
            foreach (ZipEntry e in zip)
            {
                if (!e.IsFile || !Matches(e.Name)) continue;
                var ms = new MemoryStream();
                using (Stream s = zip.GetInputStream(e)) s.CopyTo(ms);
                ms.Position = 0;
                return ms;
            }
        }
        return null;
    }

    /// <summary>Name, size, compressed size, date and encryption of the members matching Filespec.</summary>
    public List<Dictionary<string, object>> GetZipInfos()
    {
        var list = new List<Dictionary<string, object>>();
        using (var zip = Open())
            foreach (ZipEntry e in zip)
                if (Matches(e.Name))
                    list.Add(new Dictionary<string, object> {
                        { "FileName", e.Name }, { "Size", e.Size }, { "CompressedSize", e.CompressedSize },
                        { "DateTime", e.DateTime }, { "Encrypted", e.IsCrypted }, { "IsDirectory", e.IsDirectory } });
        return list;
    }

    public string GetComment()
    {
        using (var zip = Open()) return zip.ZipFileComment;
    }

    ZipFile Open()
    {
        var zip = new ZipFile(ZIPFile);
        if (DecryptFlag && !string.IsNullOrEmpty(DecryptCode)) zip.Password = DecryptCode;
        return zip;
    }

    bool Matches(string name)
    {
        string spec = Filespec;
        if (string.IsNullOrEmpty(spec) || spec == "*.*" || spec == "*") return true;
        string target = spec.IndexOfAny(new[] { '/', '\\' }) >= 0 || !RecurseFlag ? name : Path.GetFileName(name);
        string rx = "^" + Regex.Escape(spec.Replace('\\', '/')).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
        return Regex.IsMatch(target, rx, RegexOptions.IgnoreCase);
    }

    static bool IsPasswordError(Exception ex)
    {
        return ex.Message.IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0;
    }
}
