using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using eldefen.Common;
using eldefen.Common.Library;
using eldefen.XSitesDesktop.Common;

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
    /// The contents of one folder, its subfolders and reports; both lists are null when WinTOTAL's
    /// database cannot be reached (see GetFolders and GetReports).
    /// </summary>
    public struct WTFolderItems
    {
        public int FolderID;
        public List<WTFolder> Folders;
        public List<WTReport> Reports;
    }

    /// <summary>
    /// WinTOTAL's folders and reports, read from WinTOTAL's SQL Server database. Where that
    /// database is, and which program folders mark Aurora and DaVinci as installed, is read from
    /// the suite's eldefen.ini (in the common settings folder):
    ///   [WINTOTAL] ProgramDir, ConnectionString    [DAVINCI] ProgramDir
    /// A folder's DirName is joined below its parent's path unless it is rooted (a drive or a
    /// share); a DirName that is a date name (YYYY, YY, MM, DD) stands for this year's, month's
    /// or day's subfolder.
    /// </summary>
    public class WinTOTAL
    {        
        private const string INI_FILE = "eldefen.ini";
        private const string DEFAULT_CONNECTION = @"Data Source=.\WINTOTAL;Initial Catalog=WinTOTAL;Integrated Security=True";

        private static bool AuroraInstalled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { 
                string strProgramDir = IniReader.ReadString(INI_FILE, "WINTOTAL", "ProgramDir", "");
                return strProgramDir.Length > 0 && Directory.Exists(strProgramDir);
            }
        }

        private static bool DaVinciInstalled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { 
                string strProgramDir = IniReader.ReadString(INI_FILE, "DAVINCI", "ProgramDir", "");
                return strProgramDir.Length > 0 && Directory.Exists(strProgramDir);
            }
        }

        /// <summary>
        /// The subfolders of a folder (0: the top folders). Null, not an empty list, when WinTOTAL's
        /// database cannot be reached, so callers must check for null before iterating.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<WTFolder> GetFolders(int nFolderID)
        {
            using (SqlConnection cn = ConnectToWT())
            {
                if (cn == null)
                    return null;

                List<WTFolder> lstFolders = new List<WTFolder>();
                SqlCommand cmd = new SqlCommand("SELECT FolderID, ParentID, DirName, Descrip, Flags, DriveSerialNum, ForceRebuild FROM Folders WHERE ParentID = @ParentID ORDER BY Descrip", cn);
                cmd.Parameters.AddWithValue("@ParentID", nFolderID);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        WTFolder folder = new WTFolder();
                        folder.FolderID = Convert.ToInt32(rdr["FolderID"]);
                        folder.ParentID = Convert.ToInt32(rdr["ParentID"]);
                        folder.DirName = Convert.ToString(rdr["DirName"]);
                        folder.Descrip = Convert.ToString(rdr["Descrip"]);
                        folder.Flags = rdr["Flags"] == DBNull.Value ? 0 : Convert.ToInt32(rdr["Flags"]);
                        folder.DriveSerialNum = Convert.ToString(rdr["DriveSerialNum"]);
                        folder.ForceRebuild = rdr["ForceRebuild"] != DBNull.Value && Convert.ToBoolean(rdr["ForceRebuild"]);
                        lstFolders.Add(folder);
                    }
                }
                return lstFolders;
            }
        }

        /// <summary>
        /// The reports of a folder. Null, like GetFolders, when WinTOTAL's database cannot be
        /// reached; treat null as no reports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<WTReport> GetReports(int nFolderID)
        {
            using (SqlConnection cn = ConnectToWT())
            {
                if (cn == null)
                    return null;

                List<WTReport> lstReports = new List<WTReport>();
                SqlCommand cmd = new SqlCommand("SELECT ReportID, Filename, Descrip FROM Reports WHERE FolderID = @FolderID ORDER BY Filename", cn);
                cmd.Parameters.AddWithValue("@FolderID", nFolderID);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        WTReport report = new WTReport();
                        report.ReportID = Convert.ToInt32(rdr["ReportID"]);
                        report.Filename = Convert.ToString(rdr["Filename"]);
                        report.Descrip = Convert.ToString(rdr["Descrip"]);
                        lstReports.Add(report);
                    }
                }
                return lstReports;
            }
        }

        /// <summary>
        /// The full path of a report file: its folder's path and its file name. Null when the
        /// database cannot be reached or holds no such report.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetReportFullPath(int nReportID)
        {
            using (SqlConnection cn = ConnectToWT())
            {
                if (cn == null)
                    return null;

                int nFolderID;
                string strFilename;
                SqlCommand cmd = new SqlCommand("SELECT FolderID, Filename FROM Reports WHERE ReportID = @ReportID", cn);
                cmd.Parameters.AddWithValue("@ReportID", nReportID);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    if (!rdr.Read())
                        return null;
                    nFolderID = Convert.ToInt32(rdr["FolderID"]);
                    strFilename = Convert.ToString(rdr["Filename"]);
                }

                string strFolderPath = GetFolderPath(nFolderID, cn);
                int nConvert = ConvertString(strFilename, DateTime.Today);
                return nConvert != 0 ? FindFile(strFolderPath, nConvert) : strFolderPath + strFilename;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetFolderPath(int nFolderID, SqlConnection cn)
        {
            // the folder's names from itself up to its top folder (or a rooted one)
            List<string> lstNames = new List<string>();
            List<int> lstSeen = new List<int>();
            SqlCommand cmd = new SqlCommand("SELECT ParentID, DirName FROM Folders WHERE FolderID = @FolderID", cn);
            SqlParameter prmFolderID = cmd.Parameters.Add("@FolderID", System.Data.SqlDbType.Int);
            while (nFolderID > 0 && !lstSeen.Contains(nFolderID))
            {
                lstSeen.Add(nFolderID);
                prmFolderID.Value = nFolderID;
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    if (!rdr.Read())
                        break;
                    string strDirName = Convert.ToString(rdr["DirName"]);
                    lstNames.Insert(0, strDirName);
                    if (Path.IsPathRooted(strDirName))
                        break;
                    nFolderID = Convert.ToInt32(rdr["ParentID"]);
                }
            }

            string strPath = "";
            foreach (string strName in lstNames)
            {
                int nConvert = ConvertString(strName, DateTime.Today);
                if (nConvert != 0)
                    strPath = FindFolder(strPath, nConvert);
                else if (Path.IsPathRooted(strName))
                    strPath = strName.TrimEnd('\\') + "\\";
                else
                    strPath = strPath + strName.Trim('\\') + "\\";
            }
            return strPath;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static SqlConnection ConnectToWT()
        {
            // WinTOTAL's database comes with Aurora or DaVinci; without either there is none
            if (!AuroraInstalled && !DaVinciInstalled)
                return null;

            SqlConnection cn = new SqlConnection(IniReader.ReadString(INI_FILE, "WINTOTAL", "ConnectionString", DEFAULT_CONNECTION));
            try
            {
                cn.Open();
                return cn;
            }
            catch (SqlException)
            {
                cn.Dispose();
                return null;
            }
        }

        /// <summary>
        /// The number a date name stands for on the date given: YYYY the year, YY its last two
        /// digits, MM the month, DD the day (any case). 0 for any other name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int ConvertString(string val, DateTime dt)
        {
            switch ((val ?? "").Trim().ToUpperInvariant())
            {
                case "YYYY": return dt.Year;
                case "YY": return dt.Year % 100;
                case "MM": return dt.Month;
                case "DD": return dt.Day;
                default: return 0;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string FindFolder(string strBasePath, int nConvert)
        {
            // the subfolder named by the number, written with or without a leading zero ("6" or
            // "06"); when there is none yet, the two-digit name
            foreach (string strName in new string[] { nConvert.ToString(), nConvert.ToString("00") })
            {
                if (Directory.Exists(strBasePath + strName))
                    return strBasePath + strName + "\\";
            }
            return strBasePath + nConvert.ToString("00") + "\\";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string FindFile(string strBasePath, int nConvert)
        {
            // the report file named by the number, with or without a leading zero, whatever its
            // extension; null when the folder holds none
            if (!Directory.Exists(strBasePath))
                return null;
            foreach (string strName in new string[] { nConvert.ToString(), nConvert.ToString("00") })
            {
                string[] files = Directory.GetFiles(strBasePath, strName + ".*");
                if (files.Length > 0)
                    return files[0];
            }
            return null;
        }
    }
}
