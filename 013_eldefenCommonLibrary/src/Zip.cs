/*
 * Wraps the CDZipSNET and CDUnZipSNET components behind overloads that build and delete archive
 * entries, extract to disk or memory, list members and read comments. Every ZipFiles and
 * ZipFilesEncrpyt overload fills in defaults and funnels into the ZipArgs overload, which resets
 * and configures the one CDZipSNET this object holds and then runs it. Unzip calls instead build a
 * fresh CDUnZipSNET through Unzipper. Zipping and most unzip calls lock on a per-path object from
 * a static table, which orders calls on the same path string across all instances. Component
 * result codes are cast by number into this class's ZIPRESPONSE and UNZIPRESPONSE enums.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace eldefen.Common.Library
{
  public class Zip
  {
    /// <summary>
    /// These are the backing delegates for the three public events; the custom add and remove
    /// accessors below combine handlers into these fields and strip them out again.
    /// </summary>
    private ZipMinorStatusEventHandler ZipMinorStatusEvent;
    private ZipMajorStatusEventHandler ZipMajorStatusEvent;
    private FileNameModifiedHandler FileNameModifiedEvent;
    public event ZipMinorStatusEventHandler ZipMinorStatus
    {
      add
      {
        // Delegate.Combine on a null field just yields value, so the first subscriber needs no
        // special case.
        ZipMinorStatusEvent = (ZipMinorStatusEventHandler)Delegate.Combine(ZipMinorStatusEvent, value);
      }
      remove
      {
        // Delegate.Remove returns null once the last handler is gone, and leaves the list
        // unchanged if value was never added.
        ZipMinorStatusEvent = (ZipMinorStatusEventHandler)Delegate.Remove(ZipMinorStatusEvent, value);
      }
    }

    public event ZipMajorStatusEventHandler ZipMajorStatus
    {
      add
      {
        ZipMajorStatusEvent = (ZipMajorStatusEventHandler)Delegate.Combine(ZipMajorStatusEvent, value);
      }
      remove
      {
        ZipMajorStatusEvent = (ZipMajorStatusEventHandler)Delegate.Remove(ZipMajorStatusEvent, value);
      }
    }

    public event FileNameModifiedHandler FileNameModified
    {
      add
      {
        FileNameModifiedEvent = (FileNameModifiedHandler)Delegate.Combine(FileNameModifiedEvent, value);
      }
      remove
      {
        FileNameModifiedEvent = (FileNameModifiedHandler)Delegate.Remove(FileNameModifiedEvent, value);
      }
    }

    public delegate void ZipMajorStatusEventHandler(string ItemName, int Percent, long Cancel);

    public delegate void ZipMinorStatusEventHandler(string ItemName, int Percent, long Cancel);

    /// <summary>
    /// Bundles the settings for one zip run; ZipFilesEncrpyt(ZipArgs) reads it, and only the
    /// ZSO_RELATIVEPATHFLAG bit of SubOptions is tested.
    /// </summary>
    public class ZipArgs
    {
      public string ZipFile;
      public List<string> Items;
      public List<string> DontZipItems;
      public string Comment;
      public bool IncludeSubDirectories;
      public string EncryptionKey;
      public ZIPACTION Action;
      public ZIPSUBOPTION SubOptions;
      public string ItemsToString()
      {
        return ListToString(Items);
      }

      public string DontZipItemsToString()
      {
        return ListToString(DontZipItems);
      }

      /// <summary>
      /// Joins with ';' and returns null, not an empty string, when the list is null or empty; for
      /// example ["a.txt", "b.txt"] gives "a.txt;b.txt".
      /// </summary>
      private string ListToString(IEnumerable<string> ListOfItems)
      {
        string itemsS = null;

        if (ListOfItems != null)
        {
          foreach (string oneString in ListOfItems)
          {
            if (itemsS == null)
            {
              itemsS = oneString;
            }
            else
            {
              itemsS = itemsS + ";" + oneString;
            }
          }
        }

        return itemsS;
      }
    }

    public delegate void FileNameModifiedHandler(string strOldName, string strNewName);

    /// <summary>
    /// The numbers must line up with CDZipSNET.ZIPACTION, because ZipFilesEncrpyt converts between
    /// the two by integer cast; renumbering a member here changes which action runs.
    /// </summary>
    public enum ZIPACTION
    {
      ZIP_NOACTION = 0,
      ZIP_FRESHEN = 1,
      ZIP_DELETE = 2,
      ZIP_UPDATE = 3,
      ZIP_ADD = 4,
      ZIP_MEMTOFILE = 5,
      ZIP_MEMTOMEM = 6,
      ZIP_MEMTOFILE_STREAM = 7,
    }

    public enum DUZACTION
    {
      UNZIP_NOACTION = 0,
      UNZIP_COUNTALLZIPMEMBERS = 1,
      UNZIP_GETNEXTZIPINFO = 2,
      UNZIP_COUNTNAMEDZIPMEMBERS = 3,
      UNZIP_GETNEXTNAMEDZIPINFO = 4,
      UNZIP_GETCOMMENTSIZE = 5,
      UNZIP_GETCOMMENT = 6,
      UNZIP_GETINDEXEDZIPINFO = 7,
      UNZIP_EXTRACT = 8,
      UNZIP_FILETOMEM = 9,
      UNZIP_MEMTOMEM = 10,
      UNZIP_FILETOMEM_STREAM = 11,
    }

    public enum ZIPSUBOPTION
    {
      ZSO_NONE = 0,
      ZSO_RELATIVEPATHFLAG = 0x1,
      ZSO_MINORCANCEL = 0x2,
      ZSO_EXTERNALPROG = 0x4,
      ZSO_EXTERNALPROGCANCEL = 0x8,
      ZSO_IGNORELONGNAMES = 0x10,
      ZSO_MANGLELONGNAMES = 0x20,
      ZSO_SKIPLOCKEDFILES = 0x40,
      ZSO_FORCEREMOVABLE = 0x80,
      ZSO_LOGZIPRESULTS = 0x100,
      ZSO_JUSTARCHIVED = 0x200,
      ZSO_RESETARCHIVED = 0x400,
      ZSO_ANSI_NAMES = 0x800,
      ZSO_MODIFY_DATA = 0x1000,
      ZSO_RENAME_EARLY = 0x2000,
      ZSO_INHIBITPUMP = 0x4000,
      ZSO_DONTCHECKNAMES = 0x8000,
    }

    public enum UNZIPSUBOPTION
    {
      USO_NONE = 0,
      USO_OVERWRITE_RO = 0x1,
      USO_MINORCANCEL = 0x2,
      USO_EXTERNALPROG = 0x4,
      USO_EXTERNALPROGCANCEL = 0x8,
      USO_IGNORELONGNAMES = 0x10,
      USO_MANGLELONGNAMES = 0x20,
      USO_LEAVEPARTIAL = 0x40,
      USO_FORCEREMOVABLE = 0x80,
      USO_LOGZIPRESULTS = 0x100,
      USO_IGNOREVOLLABELS = 0x200,
      USO_ANSI_NAMES = 0x800,
      USO_MODIFY_DATA = 0x1000,
      USO_MVFROMHD = 0x2000,
      USO_INHIBITPUMP = 0x4000,
    }

    /// <summary>
    /// ZIPExecute's result is cast through int into this enum, so these numbers have to match the
    /// component's codes.
    /// </summary>
    public enum ZIPRESPONSE
    {
      ZE_OK = 0,
      ZE_BUSY = 1,
      ZE_EOF = 2,
      ZE_FORM = 3,
      ZE_MEM = 4,
      ZE_LOGIC = 5,
      ZE_BIG = 6,
      ZE_NOTE = 7,
      ZE_TEST = 8,
      ZE_ABORT = 9,
      ZE_TEMP = 10,
      ZE_READ = 11,
      ZE_NONE = 12,
      ZE_NAME = 13,
      ZE_WRITE = 14,
      ZE_CREAT = 15,
      ZE_PARMS = 16,
      ZE_INCOMPLETE = 17,
      ZE_OPEN = 18,
      ZE_MEDIA = 19,
      ZE_MVPARMS = 20,
      ZE_MVUSAGE = 21,
      ZE_ENCRYPT_ERROR = 22
    }

    /// <summary>
    /// The values are sparse because UnZIPExecute results are cast into this enum by number. A code
    /// with no member here still casts, and ToString then prints just the number.
    /// </summary>
    public enum UNZIPRESPONSE
    {
      UE_OK = 0,
      UE_EOF = 2,
      UE_STRUCT = 3,
      UE_MEM1 = 4,
      UE_MEM2 = 5,
      UE_NOFILE = 9,
      UE_BORED = 11,
      UE_SAMEVOL = 12,
      UE_DECRYPT_ERROR = 22,
      UE_INDEX = 25,
      UE_OUTPUT = 28,
      UE_OPEN = 29,
      UE_BADCRC = 39,
      UE_ABORT = 40,
      UE_ENCRYPT = 41,
      UE_UNKNOWN = 42,
      UE_BADKEY = 44,
      UE_BUSY = 45,
      UE_NOVOL = 46,
      UE_CMDERR = 47,
      UE_CANCEL = 48,
      UE_SKIP = 49,
      UE_DISKFULL = 50,
    }

    private bool mbMajorStatus;
    public bool MajorStatus
    {
      set
      {
        mbMajorStatus = value;
      }

      get
      {
        return mbMajorStatus;
      }
    }

    private bool mbMinorStatus;
    public bool MinorStatus
    {
      set
      {
        mbMinorStatus = value;
      }

      get
      {
        return mbMinorStatus;
      }
    }

    /// <summary>
    /// When true, ZipFilesEncrpyt configures the zipper but returns ZE_OK without running it; none
    /// of the unzip calls read this flag.
    /// </summary>
    private bool mbTestModeOnly;
    public bool TestModeOnly
    {
      set
      {
        mbTestModeOnly = value;
      }

      get
      {
        return mbTestModeOnly;
      }
    }

    /// <summary>
    /// This is the single zipper reused by every zip call on this instance, and InitializeZip
    /// resets it before each use.
    /// </summary>
    private readonly CDZipSNET mobjZip;
    private readonly CDUnZipSNET mobjUnZip;
    /// <summary>
    /// Once the sync-root table holds this many paths, GetFileSyncRoot empties it before adding the
    /// next one.
    /// </summary>
    private const int MaxFileSyncRoots = 500;
    private const int MAX_PATH = 260;

    /// <summary>
    /// The ten-argument ZipFilesEncrpyt overload sets this field, and the ZipArgs overload reads it
    /// only when ZSO_RELATIVEPATHFLAG is set. A ZipArgs built directly with that flag therefore
    /// uses whatever value the last such call left, or null.
    /// </summary>
    private string m_strRelativeTo;

    public Zip()
    {
      mobjZip = new CDZipSNET();
      mobjUnZip = new CDUnZipSNET();
    }

    /// <summary>
    /// Builds a fresh unzipper on each call. Decryption is switched on only for a non-empty
    /// password, so null and "" both mean no password.
    /// </summary>
    private CDUnZipSNET Unzipper(string strZipFile, string strFileSpec, string strPassword)
    {
      return new CDUnZipSNET { ZIPFile = strZipFile, Filespec = strFileSpec, DecryptFlag = !string.IsNullOrEmpty(strPassword), DecryptCode = strPassword };
    }

    /// <summary>Items come as ';'-separated or quoted, space-separated lists.</summary>
    private static List<string> SplitItems(string strItems)
    {
      var items = new List<string>();
      // Null or empty input gives an empty list rather than null, so callers can AddRange the
      // result without checks.
      if (string.IsNullOrEmpty(strItems)) return items;
      // Group 1 catches a quoted item, which may hold spaces or semicolons; group 2 catches a run
      // with no ';', whitespace or quote. For example, a.txt;"My File.doc" b.txt gives a.txt, My
      // File.doc and b.txt, and an empty pair of quotes yields an empty item.
      foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(strItems, "\"([^\"]*)\"|([^;\\s\"]+)"))
        items.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
      return items;
    }

    private void initUNZIPCmdStruct()
    {
    }

    private void initZIPCmdStruct()
    {
    }

    private static readonly object zipLock = new object();
    /// <summary>
    /// Clears the lists, comment and encryption left on the shared zipper by an earlier call, so
    /// items or a password from one run do not carry into the next.
    /// </summary>
    private static void InitializeZip(CDZipSNET zip)
    {
      zip.ItemList.Clear();
      zip.ExcludeList.Clear();
      zip.Comment = null;
      zip.EncryptFlag = false;
      zip.EncryptCode = null;
    }

    private void mobjZip_ZipMajorStatus(string ItemName, int Percent, ref int bCancel)
    {
    }

    private void mobjZip_ZipMinorStatus(string ItemName, int Percent, ref int bCancel)
    {
    }

    private void mobjUnZip_UnZipRenameCallback(ref string ItemName, ref UInt32 iDate, ref UInt32 iTime, ref UInt32 lAttrib, string OrigItemName, ref Int32 rc)
    {
    }

    /// <summary>
    /// Maps each archive path string to its lock object. The map is static, so all Zip instances
    /// share one lock per path, and keys compare by exact string, so paths that differ only in
    /// letter case get different locks.
    /// </summary>
    private static readonly Dictionary<string, object> m_FileSyncRoots =
            new Dictionary<string, dynamic>();


    private object GetFileSyncRoot(string strZipFilePath)
    {
      // Get or create file sync root for given zip file path
      object oLock;

      // Locking the table makes the check-then-add a single step, so two callers asking for the
      // same new path get the same object.
      lock (m_FileSyncRoots)
      {
        // Reaching 500 entries drops every stored lock, so the next request for any path creates a
        // new object.
        if (m_FileSyncRoots.Count >= MaxFileSyncRoots)
        {
          m_FileSyncRoots.Clear();
        }

        if (m_FileSyncRoots.ContainsKey(strZipFilePath))
        {
          oLock = m_FileSyncRoots[strZipFilePath];
        }
        else
        {
          oLock = new object();
          m_FileSyncRoots.Add(strZipFilePath, oLock);
        }
      }

      return oLock;
    }

    // Zip Files

    public ZIPRESPONSE ZipFiles(string strZIPFile, string strItems)
    {
      // Each ZipFiles overload fills one more default and calls the next: no comment, no
      // exclusions, no subfolders, ZIP_ADD, and then no extra items or base directory.
      return ZipFiles(strZIPFile, strItems, null);
    }

    public ZIPRESPONSE ZipFiles(string strZIPFile, string strItems, string strComment)
    {
      return ZipFiles(strZIPFile, strItems, strComment, null);
    }

    public ZIPRESPONSE ZipFiles(string strZIPFile, string strItems, string strComment, string strDontCompressList)
    {
      return ZipFiles(strZIPFile, strItems, strComment, strDontCompressList, false);
    }

    public ZIPRESPONSE ZipFiles(string strZIPFile, string strItems, string strComment, string strDontCompressList, bool bDirectories)
    {
      return ZipFiles(strZIPFile, strItems, strComment, strDontCompressList, bDirectories, ZIPACTION.ZIP_ADD);
    }

    public ZIPRESPONSE ZipFiles(string strZIPFile, string strItems, string strComment, string strDontCompressList, bool bDirectories, ZIPACTION Action)
    {
      return ZipFiles(strZIPFile, strItems, strComment, strDontCompressList, bDirectories, Action, null, null);
    }

    public ZIPRESPONSE ZipFiles(string strZIPFile, string strItems, string strComment, string strDontCompressList, bool bDirectories, ZIPACTION Action, string strIncludeFollowing, string strDirectoryName)
    {
      // Joins the encrypting chain with a null password, which leaves EncryptFlag false.
      return ZipFilesEncrpyt(strZIPFile, strItems, strComment, strDontCompressList, bDirectories, Action, null, strIncludeFollowing, strDirectoryName);
    }

    // Include Encryption

    public ZIPRESPONSE ZipFilesEncrpyt(string strZIPFile, string strItems, string strEncryptPassword)
    {
      // The encrypting overloads default their parameters the same way and end in the ten-argument
      // form.
      return ZipFilesEncrpyt(strZIPFile, strItems, null, strEncryptPassword);
    }

    public ZIPRESPONSE ZipFilesEncrpyt(string strZIPFile, string strItems, string strComment, string strEncryptPassword)
    {
      return ZipFilesEncrpyt(strZIPFile, strItems, strComment, null, strEncryptPassword);
    }

    public ZIPRESPONSE ZipFilesEncrpyt(string strZIPFile, string strItems, string strComment, string strDontCompressList, string strEncryptPassword)
    {
      return ZipFilesEncrpyt(strZIPFile, strItems, strComment, strDontCompressList, false, strEncryptPassword);
    }

    public ZIPRESPONSE ZipFilesEncrpyt(string strZIPFile, string strItems, string strComment, string strDontCompressList, bool bDirectories, string strEncryptPassword)
    {
      return ZipFilesEncrpyt(strZIPFile, strItems, strComment, strDontCompressList, bDirectories, ZIPACTION.ZIP_ADD, strEncryptPassword);
    }

    public ZIPRESPONSE ZipFilesEncrpyt(string strZIPFile, string strItems, string strComment, string strDontCompressList, bool bDirectories, ZIPACTION Action, string strEncryptPassword)
    {
      return ZipFilesEncrpyt(strZIPFile, strItems, strComment, strDontCompressList, bDirectories, Action, strEncryptPassword, null, null);
    }

    public ZIPRESPONSE ZipFilesEncrpyt(string strZIPFile, string strItems, string strComment, string strDontCompressList, bool bDirectories, ZIPACTION Action, string strEncryptPassword, string strIncludeFollowing, string strDirectoryName)
    {
      return ZipFilesEncrpyt(strZIPFile, strItems, strComment, strDontCompressList, bDirectories, Action, strEncryptPassword, strIncludeFollowing, strDirectoryName, null);
    }

    public ZIPRESPONSE ZipFilesEncrpyt(string strZIPFile, string strItems, string strComment, string strDontCompressList, bool bDirectories, ZIPACTION Action, string strEncryptPassword, string strIncludeFollowing, string strDirectoryName, string excludeFollowing)
    {
      // Items and exclusions are parsed from their strings here; the ZipArgs overload takes lists,
      // so it can also be called with ready-made ones.
      var args = new ZipArgs { ZipFile = strZIPFile, Items = SplitItems(strItems), DontZipItems = SplitItems(excludeFollowing), Comment = strComment,
                               IncludeSubDirectories = bDirectories, EncryptionKey = strEncryptPassword, Action = Action };
      // Any non-null directory turns on relative paths, including an empty string.
      if (strDirectoryName != null) args.SubOptions = ZIPSUBOPTION.ZSO_RELATIVEPATHFLAG;
      // ZipArgs has no field for the base folder, so it travels in m_strRelativeTo; the field is
      // overwritten with null when no directory is given.
      m_strRelativeTo = strDirectoryName;
      return ZipFilesEncrpyt(args);
    }

    public ZIPRESPONSE ZipFilesEncrpyt(ZipArgs oZipArgs)
    {
      // Locks on the archive path so that runs on one file through this class, even from different
      // Zip instances, wait for each other while the table keeps that path's entry.
      lock (GetFileSyncRoot(oZipArgs.ZipFile))
      {
        CDZipSNET zip = mobjZip;
        InitializeZip(zip);
        zip.ZIPFile = oZipArgs.ZipFile;
        if (oZipArgs.Items != null) zip.ItemList.AddRange(oZipArgs.Items);
        if (oZipArgs.DontZipItems != null) zip.ExcludeList.AddRange(oZipArgs.DontZipItems);
        zip.Comment = oZipArgs.Comment;
        zip.RecurseFlag = oZipArgs.IncludeSubDirectories;
        zip.EncryptFlag = !string.IsNullOrEmpty(oZipArgs.EncryptionKey);
        zip.EncryptCode = oZipArgs.EncryptionKey;
        zip.RelativeTo = (oZipArgs.SubOptions & ZIPSUBOPTION.ZSO_RELATIVEPATHFLAG) != 0 ? m_strRelativeTo : null;
        // ZIP_NOACTION is run as ZIP_ADD, and any other action is cast by number; for example,
        // ZIP_DELETE (2) becomes the component's value 2.
        zip.ActionDZ = oZipArgs.Action == ZIPACTION.ZIP_NOACTION ? CDZipSNET.ZIPACTION.ZIP_ADD : (CDZipSNET.ZIPACTION)(int)oZipArgs.Action;
        // Test mode returns only after full configuration, so the zipper is left holding this
        // run's settings.
        if (mbTestModeOnly) return ZIPRESPONSE.ZE_OK;
        return (ZIPRESPONSE)(int)zip.ZIPExecute();
      }
    }

    // UnZip Files

    public UNZIPRESPONSE UnZIPFiles(string strUnZipFILE, string strDestPath, string strFileSpec)
    {
      // Defaults are overwrite on, directory structure kept and no password.
      return UnZIPFiles(strUnZipFILE, strDestPath, strFileSpec, true);
    }

    public UNZIPRESPONSE UnZIPFiles(string strUnZipFILE, string strDestPath, string strFileSpec, bool bOverWrite)
    {
      return UnZIPFiles(strUnZipFILE, strDestPath, strFileSpec, bOverWrite, true, null);
    }

    public UNZIPRESPONSE UnZIPFiles(string strUnZipFILE, string strDestPath, string strFileSpec, bool bOverWrite, bool bSaveDirStructure, string strEncryptPassword)
    {
      return UnZIPFilesDecrypt(strUnZipFILE, strDestPath, strFileSpec, bOverWrite, bSaveDirStructure, strEncryptPassword);
    }

    public UNZIPRESPONSE UnZIPFilesDecrypt(string strUnZipFILE, string strDestPath, string strFileSpec, string strEncryptPassword)
    {
      // The Decrypt overloads default to overwrite on and directory structure kept.
      return UnZIPFilesDecrypt(strUnZipFILE, strDestPath, strFileSpec, true, strEncryptPassword);
    }

    public UNZIPRESPONSE UnZIPFilesDecrypt(string strUnZipFILE, string strDestPath, string strFileSpec, bool bOverWrite, string strEncryptPassword)
    {
      return UnZIPFilesDecrypt(strUnZipFILE, strDestPath, strFileSpec, bOverWrite, true, strEncryptPassword);
    }

    public UNZIPRESPONSE UnZIPFilesDecrypt(string strUnZipFILE, string strDestPath, string strFileSpec, bool bOverWrite, bool bSaveDirStructure, string strEncryptPassword)
    {
      // Uses the same per-path lock as zipping, so extraction waits for any zip run on that
      // archive through this class.
      lock (GetFileSyncRoot(strUnZipFILE))
      {
        CDUnZipSNET unzip = Unzipper(strUnZipFILE, strFileSpec, strEncryptPassword);
        unzip.Destination = strDestPath;
        unzip.OverWriteFlag = bOverWrite;
        // The component flag is the negation of bSaveDirStructure, so keeping the structure sets
        // it to false.
        unzip.NoDirectoryNamesFlag = !bSaveDirStructure;
        return (UNZIPRESPONSE)(int)unzip.UnZIPExecute();
      }
    }

    public string UnZIPItemToString(string strZipFile, string strExtractFile)
    {
      return UnZIPItemToString(strZipFile, strExtractFile, null);
    }

    public string UnZIPItemToString(string strZipFile, string strExtractFile, string strEncryptPassword)
    {
      // A null result from the memory unzip becomes a null string, and a using on a null stream is
      // allowed. StreamReader decodes with its UTF-8 default and detects a byte-order mark if one
      // is present.
      using (MemoryStream ms = UnZIPItemToMemoryStream(strZipFile, strExtractFile, strEncryptPassword))
        return ms == null ? null : new StreamReader(ms).ReadToEnd();
    }

    public MemoryStream UnZIPItemToMemoryStream(string strZipFile, string strExtractFile, string strEncryptPassword)
    {
      // The whole extraction into memory runs inside the archive's lock; the returned stream
      // belongs to the caller.
      lock (GetFileSyncRoot(strZipFile))
        return Unzipper(strZipFile, strExtractFile, strEncryptPassword).UnZIPToMemory();
    }

    /// <summary>
    /// Extracts every member with a null file spec and overwrite on. Any result other than UE_OK
    /// throws a ZipException carrying the response name; otherwise it returns a new list copied
    /// from ExtractedFiles.
    /// </summary>
    public List<String> ForceUnZIPFilesDecrypt(string filePath, string strDestPath, string password)
    {
      CDUnZipSNET unzip = Unzipper(filePath, null, password);
      unzip.Destination = strDestPath;
      unzip.OverWriteFlag = true;
      UNZIPRESPONSE rc = (UNZIPRESPONSE)(int)unzip.UnZIPExecute();
      if (rc != UNZIPRESPONSE.UE_OK)
        throw new ZipException(rc.ToString());
      return new List<string>(unzip.ExtractedFiles);
    }

    public ZIPRESPONSE DeleteFromZip(ZipArgs oZipArgs)
    {
      // This overwrites Action on the caller's object, so the same ZipArgs still says ZIP_DELETE
      // afterwards.
      oZipArgs.Action = ZIPACTION.ZIP_DELETE;
      return ZipFilesEncrpyt(oZipArgs);
    }
	
	public int CountAllZipMembers(string strUnZipFILE)
	{
      return CountNamedZipMembers(strUnZipFILE, null);
    }

    public int CountNamedZipMembers(string strUnZipFILE, string strFileSpec, bool bRecurseFolders = true)
    {
      CDUnZipSNET unzip = Unzipper(strUnZipFILE, strFileSpec, null);
      unzip.RecurseFlag = bRecurseFolders;
      // Counts the entries that GetZipInfos returns, so the result follows the same filtering as
      // GetAllZipInfos with this spec and recursion flag.
      return unzip.GetZipInfos().Count;
    }

    public List<Dictionary<string, Object>> GetAllZipInfos(string zipFilePath)
    {
      return Unzipper(zipFilePath, null, null).GetZipInfos();
    }

    public Dictionary<string, Object> GetAllZipInfo(string zipFilePath, string fileTarget)
    {
      List<Dictionary<string, Object>> infos = Unzipper(zipFilePath, fileTarget, null).GetZipInfos();
      // Returns only the first matching entry, or null when nothing matches, rather than throwing.
      return infos.Count > 0 ? infos[0] : null;
    }

    public string GetZipComment(string strFile)
    {
      // Any failure while reading the comment is swallowed and gives null.
      return GetZipComment(strFile, false);
    }

    public string ZipError(CDZipSNET.ZIPRESPONSE ErrorCode)
    {
      // ZE_OK maps to null, so a non-null result signals an error; any other code returns its enum
      // member name.
      return ErrorCode == CDZipSNET.ZIPRESPONSE.ZE_OK ? null : ErrorCode.ToString();
    }

    private enum GetZipCommentState : int
    {
      Normal,
      EndOfCentralDirectoryFirstByte,
      EndOfCentralDirectorySecondByte,
      EndOfCentralDirectoryThirdByte,
      EndOfCentralDirectoryRead
    }

    public static string GetZipComment(string strFilePath, Boolean bThrowOnError)
    {
      try
      {
        // A throwaway unzipper given only the archive path reads the comment.
        return new CDUnZipSNET { ZIPFile = strFilePath }.GetComment();
      }
      catch (Exception)
      {
        // A bare throw keeps the original stack trace.
        if (bThrowOnError) throw;
        return null;
      }
    }

    public static void AddStreamToZip(string zipFilePath, string fileName, Stream stream, string encryptionKey = null)
    {
      // Each call gets a fresh folder named by a new Guid in N format (32 hex digits, no hyphens),
      // so concurrent calls never write the same temp file.
      string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(tmp);
      try
      {
        string file = Path.Combine(tmp, fileName);
        // Copies from the stream's current position to its end, and the using closes the file
        // before zipping starts.
        using (var o = File.Create(file)) stream.CopyTo(o);
        // Passes the temp file's full path as the item string and adds it with the given key; a
        // null or empty key means no encryption.
        ZIPRESPONSE rc = new Zip().ZipFilesEncrpyt(zipFilePath, file, encryptionKey);
        // Any code other than ZE_OK becomes a ZipException named after that code, and the finally
        // block deletes the temp folder and its file either way.
        if (rc != ZIPRESPONSE.ZE_OK) throw new ZipException(rc.ToString());
      }
      finally { Directory.Delete(tmp, true); }
    }

  }
}
