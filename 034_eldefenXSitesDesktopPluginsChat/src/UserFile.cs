/*
 * Holds one remote file's name, last-modified text and size in bytes, all fixed at construction,
 * and exposes the size to callers only in kilobytes.
 */
namespace eldefen.XSitesDesktop.Plugins.Chat
{
    [System.Runtime.InteropServices.GuidAttribute("12849391-90C4-4d56-9C0F-0DBB57C17BEC")]
    public interface IUserFile
    {
        string FileName
        {
            get;
        }

        /// <summary>
        /// The date is kept as the text given; no parsing or format is enforced.
        /// </summary>
        string LastModified
        {
            get;
        }

        float FileSizeKB
        {
            get;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("2940E27B-9FF1-4e43-92DF-2DCB15E179DF")]
    [System.Runtime.InteropServices.ProgId("eldefen.XSitesDesktop.Plugins.Chat.UserFile")]
    public class UserFile : IUserFile
    {
        private string m_strFileName;
        private string m_strLastModified;
        private long m_nFileSize;

        public UserFile( string strFileName, string strLastModified, long nFileSize )
        {
            this.m_strFileName = strFileName;
            this.m_strLastModified = strLastModified;
            this.m_nFileSize = nFileSize;
        }

        public string FileName
        {
            get { return this.m_strFileName; }
        }

        public string LastModified
        {
            get { return this.m_strLastModified; }
        }

        public float FileSizeKB
        {
            // Divides the byte count by 1024 in float: 1536 bytes gives 1.5 and 500 gives about
            // 0.49. Very large sizes lose precision in the float.
            get { return ( float )( ( float )this.m_nFileSize / ( float )1024.0 ); }
        }
    }
}
