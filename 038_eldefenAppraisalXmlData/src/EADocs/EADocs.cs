using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using ICSharpCode.SharpZipLib.Zip;

namespace EADocs
{
    /// <summary>
    /// File types a TOTAL report package holds, named by their upper-case extension.
    /// </summary>
    public enum FileTypes { XML, JPG, PNG, GIF, BMP, TIF, PDF }

    /// <summary>
    /// Packing and unpacking of a TOTAL report package: a zip of the report XML with its photos,
    /// signatures and attachments.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Extracts the package strSourceFile into strTargetDir and returns the package path that a
        /// save writes back to. With bExcludeBinaries only the XML entries are extracted. A source
        /// that is a plain report XML rather than a zip is copied in, and its package is the same
        /// name with a .zip extension beside it. strWorkingDir is the unique folder that holds
        /// strTargetDir.
        /// </summary>
        public static string UnZipDirectory(string strWorkingDir, string strSourceFile, string strTargetDir, bool bExcludeBinaries)
        {
            Directory.CreateDirectory(strTargetDir);
            string strSource = Path.GetFullPath(strSourceFile);

            if (!IsZipFile(strSource))
            {
                File.Copy(strSource, Path.Combine(strTargetDir, Path.GetFileName(strSource)), true);
                return Path.ChangeExtension(strSource, ".zip");
            }

            string strTargetRoot = Path.GetFullPath(strTargetDir) + Path.DirectorySeparatorChar;
            using (ZipFile zip = new ZipFile(strSource))
            {
                foreach (ZipEntry entry in zip)
                {
                    if (!entry.IsFile)
                        continue;
                    if (bExcludeBinaries && !string.Equals(Path.GetExtension(entry.Name), "." + FileTypes.XML, StringComparison.OrdinalIgnoreCase))
                        continue;

                    // Entries naming a path outside the target folder are skipped.
                    string strTarget = Path.GetFullPath(Path.Combine(strTargetDir, entry.Name.Replace('\\', '/')));
                    if (!strTarget.StartsWith(strTargetRoot, StringComparison.Ordinal))
                        continue;

                    Directory.CreateDirectory(Path.GetDirectoryName(strTarget));
                    using (Stream input = zip.GetInputStream(entry))
                    using (FileStream output = File.Create(strTarget))
                        input.CopyTo(output);
                }
            }
            return strSource;
        }

        /// <summary>
        /// Zips every file under strSourceDir (paths relative to it) into strZipFile, replacing it,
        /// leaving out files whose extension is in lstExcludeExtensions (without the dot, any case).
        /// </summary>
        public static void ZipDirectory(string strSourceDir, string strZipFile, List<string> lstExcludeExtensions)
        {
            string strRoot = Path.GetFullPath(strSourceDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string strTemp = strZipFile + ".tmp";

            using (ZipOutputStream zip = new ZipOutputStream(File.Create(strTemp)))
            {
                foreach (string strFile in Directory.GetFiles(strRoot, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    string strExt = Path.GetExtension(strFile).TrimStart('.');
                    if (lstExcludeExtensions != null && lstExcludeExtensions.Exists(e => string.Equals(e, strExt, StringComparison.OrdinalIgnoreCase)))
                        continue;

                    ZipEntry entry = new ZipEntry(strFile.Substring(strRoot.Length).Replace('\\', '/')) { DateTime = File.GetLastWriteTime(strFile) };
                    zip.PutNextEntry(entry);
                    using (FileStream input = File.OpenRead(strFile))
                        input.CopyTo(zip);
                    zip.CloseEntry();
                }
            }

            // The package is replaced only once the new one is complete.
            if (File.Exists(strZipFile))
                File.Delete(strZipFile);
            File.Move(strTemp, strZipFile);
        }

        private static bool IsZipFile(string strFile)
        {
            byte[] header = new byte[4];
            using (FileStream fs = File.OpenRead(strFile))
                if (fs.Read(header, 0, 4) < 4)
                    return false;
            return header[0] == 'P' && header[1] == 'K' && header[2] == 3 && header[3] == 4;
        }
    }

    /// <summary>
    /// Text and file name clean-up for values written into the report XML.
    /// </summary>
    public static class XmlHandler
    {
        /// <summary>
        /// Drops the characters XML 1.0 cannot hold (control characters other than tab, line feed
        /// and carriage return, unpaired surrogates, U+FFFE/U+FFFF).
        /// </summary>
        public static string CleanXmlText(string strText)
        {
            if (string.IsNullOrEmpty(strText))
                return strText;

            StringBuilder sb = new StringBuilder(strText.Length);
            for (int i = 0; i < strText.Length; i++)
            {
                char c = strText[i];
                if (char.IsHighSurrogate(c) && i + 1 < strText.Length && char.IsLowSurrogate(strText[i + 1]))
                {
                    sb.Append(c).Append(strText[++i]);
                    continue;
                }
                if (c == '\t' || c == '\n' || c == '\r' || (c >= 0x20 && c <= 0xD7FF) || (c >= 0xE000 && c <= 0xFFFD))
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Keeps a photo file name as a plain name in the package: surrounding blanks are trimmed,
        /// any folder part is dropped, and the extension is written in lower case.
        /// </summary>
        public static string FixFileExtension(string strFileName)
        {
            if (string.IsNullOrEmpty(strFileName))
                return strFileName;

            string strName = Path.GetFileName(strFileName.Trim().Replace('\\', '/'));
            string strExt = Path.GetExtension(strName);
            return strExt.Length == 0 ? strName : strName.Substring(0, strName.Length - strExt.Length) + strExt.ToLowerInvariant();
        }
    }
}
