using System;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;

namespace Mercury.ReviewViewer
{
    /// <summary>The review viewer's names: the package's extension and the files it holds.</summary>
    public static class Constants
    {
        /// <summary>Compared with upper-cased paths (MainController.ReadArguments).</summary>
        public const string REVIEWVIEWER_EXTENSION = ".XRV";

        /// <summary>The review results (047's review XML).</summary>
        public const string REVIEWVIEWER_XML_FILENAME = "Review.xml";

        /// <summary>The reviewed report: a TOTAL package (046's alaReport opens it).</summary>
        public const string REVIEWVIEWER_XMLREPORT_FILENAME = "Report.zip";

        /// <summary>The reviewed report when the package holds a legacy report archive (003 converts it).</summary>
        public const string REVIEWVIEWER_LEGACYREPORT_FILENAME = "Report.zap";

        public const string PACKAGING_CONTENTS_FILENAME = "Contents.xml";

        public const string CLIENT_VERSION = "1.0";
    }
}

namespace eldefen.Mercury.Common
{
    using Constants = global::Mercury.ReviewViewer.Constants;

    /// <summary>Unpacks a package (a zip archive) into a folder.</summary>
    public static class ArchiveUtilities
    {
        public static void Extract(string strArchivePath, string strDestinationDir)
        {
            ZipFile zip;
            try
            {
                zip = new ZipFile(File.OpenRead(strArchivePath));
            }
            catch (ZipException)
            {
                throw new InvalidDataException("'" + Path.GetFileName(strArchivePath) + "' is not a review package (" + Constants.REVIEWVIEWER_EXTENSION + ").");
            }
            using (zip)
            {
                foreach (ZipEntry entry in zip)
                {
                    if (!entry.IsFile)
                        continue;
                    string strTarget = Path.GetFullPath(Path.Combine(strDestinationDir, entry.Name));
                    if (!strTarget.StartsWith(Path.GetFullPath(strDestinationDir), StringComparison.Ordinal))
                        continue;
                    Directory.CreateDirectory(Path.GetDirectoryName(strTarget));
                    using (Stream input = zip.GetInputStream(entry))
                    using (FileStream output = File.Create(strTarget))
                        input.CopyTo(output);
                }
            }
        }
    }

    public static class Enums
    {
        /// <summary>The security file a form comes from ("00" is the master forms).</summary>
        public enum eDocSecurity { Master = 0, Client = 1, Lender = 2 }

        public static object StringToEnum(Type enumType, string strValue)
        {
            return Enum.Parse(enumType, strValue, true);
        }
    }
}
