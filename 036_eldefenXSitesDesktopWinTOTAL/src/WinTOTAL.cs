using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Data.SqlClient;
using eldefen.Common;
using Eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.WinTOTAL
{
    /// <summary>
    /// A report entry; ReportID is the key GetReportFullPath takes.
    /// </summary>
    public struct WTReport
    {
        public string Filename;
        public string Descrip;
        public int ReportID;
    }

    /// <summary>
    /// A folder entry; ParentID links it to its enclosing folder, and FolderID is the key
    /// GetFolders and GetReports take.
    /// </summary>
    public struct WTFolder
    {
        public string DirName;
        public string Descrip;
        public int FolderID;
        public int ParentID;
        public int Flags;
        public string DriveSerialNum;
        public bool ForceRebuild;
    }

    /// <summary>
    /// The contents of one folder, its subfolders and reports; both lists may be null, since the
    /// lookups that would fill them return null.
    /// </summary>
    public struct WTFolderItems
    {
        public int FolderID;
        public List<WTFolder> Folders;
        public List<WTReport> Reports;
    }

    public class WinTOTAL
    {        
        private static bool AuroraInstalled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { 
                return false;
            }
        }

        private static bool DaVinciInstalled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { 
                return false;  
            }
        }

        /// <summary>
        /// Always returns null, not an empty list, so callers must check for null before iterating.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<WTFolder> GetFolders(int nFolderID)
        {
            return null;
        }

        /// <summary>
        /// Always returns null, like GetFolders; treat null as no reports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<WTReport> GetReports(int nFolderID)
        {
            return null;
        }

        /// <summary>
        /// Always returns null, so there is never a path to open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetReportFullPath(int nReportID)
        {
  			return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetFolderPath(int nFolderID, SqlConnection cn)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static SqlConnection ConnectToWT()
        {
			return null;
        }

        /// <summary>
        /// Always returns 0 whatever the string and date.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int ConvertString(string val, DateTime dt)
        {
  			return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string FindFolder(string strBasePath, int nConvert)
        {
			return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string FindFile(string strBasePath, int nConvert)
        {
			return null;
        }
    }
}
