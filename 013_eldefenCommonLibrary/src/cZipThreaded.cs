using System;
using System.Linq;
using System.Windows.Threading;
using System.Windows.Forms;
using System.IO;

using eldefen.Common.Library;

namespace eldefen.Common.Library
{
    /// <summary>
    /// cZipThreaded.
    /// </summary>
    public class cZipThreaded
    {
        #region Common Classes, Enumerations, Structures, Events

        /// <summary>
        /// Chooses which operation an unzip call performs. Members take implicit values from 0
        /// upward in declaration order, so inserting or reordering a member renumbers every member
        /// after it.
        /// </summary>
        public enum DUZACTION
        {
            UNZIP_NOACTION,
            UNZIP_COUNTALLZIPMEMBERS,
            UNZIP_GETNEXTZIPINFO,
            UNZIP_COUNTNAMEDZIPMEMBERS,
            UNZIP_GETNEXTNAMEDZIPINFO,
            UNZIP_GETCOMMENTSIZE,
            UNZIP_GETCOMMENT,
            UNZIP_GETINDEXEDZIPINFO,
            UNZIP_EXTRACT,
            UNZIP_FILETOMEM,
            UNZIP_MEMTOMEM,
            UNZIP_FILETOMEM_STREAM
        }

        /// <summary>
        /// Bit flags. Each member is a distinct power of two, so options can be OR'ed together; for
        /// example USO_OVERWRITE_RO | USO_LEAVEPARTIAL is 0x0041. The bit 0x0400 is not assigned to
        /// any member.
        /// </summary>
        public enum UNZIPSUBOPTION
        {
            USO_NONE                = 0x0000,
            USO_OVERWRITE_RO        = 0x0001,
            USO_MINORCANCEL         = 0x0002,
            USO_EXTERNALPROG        = 0x0004,
            USO_EXTERNALPROGCANCEL  = 0x0008,
            USO_IGNORELONGNAMES     = 0x0010,
            USO_MANGLELONGNAMES     = 0x0020,
            USO_LEAVEPARTIAL        = 0x0040,
            USO_FORCEREMOVABLE      = 0x0080,
            USO_LOGZIPRESULTS       = 0x0100,
            USO_IGNOREVOLLABELS     = 0x0200,
            USO_ANSI_NAMES          = 0x0800,
            USO_MODIFY_DATA         = 0x1000,
            USO_MVFROMHD            = 0x2000,
            USO_INHIBITPUMP         = 0x4000
        }

        /// <summary>
        /// Every value is set explicitly and the numbering has gaps (1, 6 to 8, 10 and others are
        /// unused). Codes are therefore matched by number, and no member should be renumbered.
        /// </summary>
        public enum UNZIPRESPONSE
        {
             // Return codes used by sxUnzip in Response from SXZIPEX.DLL
             UE_OK                      = 0,    // success
             UE_EOF                     = 2,    // unexpected end of data
             UE_STRUCT                  = 3,    // bad structure
             UE_MEM1                    = 4,    // memory allocation error
             UE_MEM2                    = 5,    // memory allocation error
             UE_NOFILE                  = 9,    // file not found
             UE_BORED                   = 11,   // user bored with failure
             UE_SAMEVOL                 = 12,   // call resulted in same volume when new volume was requested

             // The following error codes are returned by sxGetErrCode:
            
             UE_DECRYPT_ERROR           = 22,   // File can't be decrypted
             UE_INDEX                   = 25,   // Index error, indexing based zero
             UE_OUTPUT                  = 28,   // output file error
             UE_OPEN                    = 29,   // zip file open error
             UE_BADCRC                  = 39,   // bad CRC during extraction (liberal use of this error!)
             UE_ABORT                   = 40,   // success
             UE_ENCRYPT                 = 41,   // decryption failure (wrong password)
             UE_UNKNOWN                 = 42,   // unknown compression method
             UE_BADKEY                  = 44,   // validation key in zip file is wrong (libera use of this error!)
             UE_BUSY                    = 45,   // can't use this right now
             UE_NOVOL                   = 46,   // request failed due to no additional volume
             UE_CMDERR                  = 47,   // Command error
             UE_CANCEL                  = 48,   // Operation canceled from Progress dialog
             UE_SKIP                    = 49,   // File skipped by user
             UE_DISKFULL                = 50    // Disk full
        }

        /// <summary>
        /// Values run from 0 to 7. ZIP_NOACTION is 0, so default(ZIPACTION) and an unset m_Action
        /// both select it.
        /// </summary>
        public enum ZIPACTION
        {
            ZIP_NOACTION       = 0,    // schose "processed chain: ADD+UPDATE+FRESHEN+DELETE" (by default) 
            ZIP_FRESHEN        = 1,
            ZIP_DELETE         = 2,
            ZIP_UPDATE         = 3,
            ZIP_ADD            = 4,
            ZIP_MEMTOFILE      = 5,
            ZIP_MEMTOMEM       = 6,
            ZIP_MEMTOFILE_STREAM= 7,
        }

        /// <summary>
        /// ZE_NOTE and ZE_TEST are non-zero but are not real errors. A failure test written as "!=
        /// ZE_OK" would count them as failures.
        /// </summary>
        public enum ZIPRESPONSE
        {   
             // return codes in Response from SXZIPEX.DLL
             ZE_OK              =  0, // success
             ZE_BUSY            =  1, // temp. error, can't use the capability now
             ZE_EOF             =  2, // unexpected end of zip file 
             ZE_FORM            =  3, // bad structure in zip file(check binary transfer!)
             ZE_MEM             =  4, // memory allocation failed
             ZE_LOGIC           =  5, // internal logic error
             ZE_BIG             =  6, // entry too large to split 
             ZE_NOTE            =  7, // progress dialog notification only, not a real error
             ZE_TEST            =  8, // testing only, not a real error
             ZE_ABORT           =  9, // user aborted the operation
             ZE_TEMP            = 10, // error creating a temp file
             ZE_READ            = 11, // read error, file may be corrupt
             ZE_NONE            = 12, // nothing to do
             ZE_NAME            = 13, // missing or empty zip file
             ZE_WRITE           = 14, // error writing zip file disk full?
             ZE_CREAT           = 15, // could not create output file
             ZE_PARMS           = 16, // invalid option or option combination

             // The following errors are returned by sxGetErrCode:

             ZE_INCOMPLETE      = 17,    // Missing part disk with ERROR_HANDLE instead of SubZipInMemory
             ZE_OPEN            = 18,    // open in sxGetErrCode messege
             ZE_MEDIA           = 19,    // Media error
             ZE_MVPARMS         = 20,    // Bad or missing parameters to mandatory move request
             ZE_MVUSAGE         = 21,    // Attempt to use new split options in a mandatory move
             ZE_ENCRYPT_ERROR   = 22     // File can't be encrypted
        }

        /// <summary>
        /// Triggered up the personality / calling chain during compression.
        /// </summary>
        /// <param name="ItemName">file entry currently being compressed</param>
        /// <param name="Percent">% done (0-99); % done and cancel are mutually exclusive</param>
        /// <param name="Cancel">return 0 to cancel, anything else not.</param>
        public delegate void ZipMajorStatusEventHandler (string ItemName, int Percent, long Cancel);
        /// <summary>
        /// Triggered down the personality / calling chain during compression.
        /// </summary> 
        /// <param name="ItemName">file entry currently being compressed</param>
        /// <param name="Percent">% done (0-99); % done and cancel are mutually exclusive</param>
        /// <param name="Cancel">return 0 to cancel, anything else not.</param>
        public delegate void ZipMinorStatusEventHandler (string ItemName, int Percent, long Cancel);

        #endregion 

        #region Member Variables

        private const int MAX_THREADS = 20;
        private string m_strZIPFile;
        private string m_strComment;
        private string m_strDontCompressList;
        private bool m_bDirectories;
        private string m_strIncludeFollowing;
        private string m_strDirectoryName;
        private string m_strItems;
        private string m_strEncryptPassword;
        private ZIPACTION m_Action;
        private System.Threading.Thread[] ZIPThread;
        private ZIPRESPONSE[] ZIPResponses;
        private bool gbAbortAll;

        #endregion
 
        #region Public Events

        /// <summary>
        ///  To be bubbled up from the personality (SXZIP, SXUNZIPEX).
        /// </summary>
        public event ZipMinorStatusEventHandler ZipMinorStatus;
 
        /// <summary>
        /// To be bubbled up from the personality (SXZIP, SXUNZIPEX).
        /// </summary>
        public event ZipMajorStatusEventHandler ZipMajorStatus;
 
        #endregion

        public cZipThreaded ()
        {
        }

        /// <summary>
        /// The ZipFiles overloads differ only in how many trailing options the caller supplies.
        /// Each longer overload adds parameters at the end.
        /// </summary>
        public ZIPRESPONSE ZipFiles (
            string strZIPFile, 
            string strItems)
        {
            return ZIPRESPONSE.ZE_OK;
        }

        public ZIPRESPONSE ZipFiles (
            string strZIPFile, 
            string strItems, 
            string strComment)
        {
            return ZIPRESPONSE.ZE_OK;
        }

        public ZIPRESPONSE ZipFiles (
            string strZIPFile, 
            string strItems, 
            string strComment, 
            string strDontCompressList)
        {
            return ZIPRESPONSE.ZE_OK;
        }

        public ZIPRESPONSE ZipFiles (
            string strZIPFile, 
            string strItems, 
            string strComment, 
            string strDontCompressList, 
            bool bDirectories)
        {
            return ZIPRESPONSE.ZE_OK;
        }

        public ZIPRESPONSE ZipFiles (
            string strZIPFile, 
            string strItems, 
            string strComment, 
            string strDontCompressList, 
            bool bDirectories, 
            ZIPACTION Action)
        {
            return ZIPRESPONSE.ZE_OK;
        }

        public ZIPRESPONSE ZipFiles (
            string strZIPFile, 
            string strItems, 
            string strComment, 
            string strDontCompressList, 
            bool bDirectories, 
            ZIPACTION Action, 
            string strIncludeFollowing, 
            string strDirectoryName)
        {
            return ZIPRESPONSE.ZE_OK;
        }

        /// <summary>
        /// The ZipFilesEncrpyt overloads mirror ZipFiles, with the password always passed as the
        /// last argument.
        /// </summary>
        public ZIPRESPONSE ZipFilesEncrpyt (
            string strZIPFile, 
            string strItems, 
            string strEncryptPassword)
        {
            return ZIPRESPONSE.ZE_OK;
        }

        public ZIPRESPONSE ZipFilesEncrpyt (
            string strZIPFile, 
            string strItems, 
            string strComment, 
            string strEncryptPassword)
        {
            return ZIPRESPONSE.ZE_OK;
        }

        public ZIPRESPONSE ZipFilesEncrpyt (
            string strZIPFile, 
            string strItems, 
            string strComment, 
            string strDontCompressList, 
            string strEncryptPassword)
        {
            return ZIPRESPONSE.ZE_OK;
        }

        public ZIPRESPONSE ZipFilesEncrpyt (
            string strZIPFile, 
            string strItems, 
            string strComment, 
            string strDontCompressList, 
            bool bDirectories, 
            string strEncryptPassword)
        {
            return ZIPRESPONSE.ZE_OK;
        }

        public ZIPRESPONSE ZipFilesEncrpyt (
            string strZIPFile, 
            string strItems, 
            string strComment, 
            string strDontCompressList, 
            bool bDirectories, 
            ZIPACTION Action, 
            string strEncryptPassword)
        {
            return ZIPRESPONSE.ZE_OK;
        }

        private void ZIPThreadProcedure ()
        {
        }

        /// <summary>
        /// This is the widest encrypting overload. It takes the same trailing include list and
        /// directory name as the widest ZipFiles overload.
        /// </summary>
        public ZIPRESPONSE ZipFilesEncrpyt (
            string strZIPFile, 
            string strItems, 
            string strComment, 
            string strDontCompressList, 
            bool bDirectories, 
            ZIPACTION Action, 
            string strEncryptPassword, 
            string strIncludeFollowing, 
            string strDirectoryName)
        {
            return ZIPRESPONSE.ZE_OK;
        }

        /// <summary>
        /// rc is passed by ref, so a handler can write a result code back to its caller. The public
        /// delegates pass Cancel by value instead, so a subscriber cannot write back through them.
        /// </summary>
        private void ZipMajorStatus_event (System.String lpstrItem, System.Int32 percent, ref System.Int32 rc)
        {
        }

        /// <summary>
        /// This has the same shape as ZipMajorStatus_event. Minor status reports progress within an
        /// item, and major status reports progress across the whole job.
        /// </summary>
        private void ZipMinorStatus_event (System.String lpstrItem, System.Int32 percent, ref System.Int32 rc)
        {
        }

        private Int32 GetThisThreadIndex ()
        {
            return 0;
        }
    }
}
