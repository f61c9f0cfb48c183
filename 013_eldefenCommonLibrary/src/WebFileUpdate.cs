using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using eldefen.Common.Library.Net;
using Interfaces.Common;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Refreshes a single local file from the web server. ValidateFile lets a caller reject a
    /// downloaded file.
    /// </summary>
    public class WebFileUpdate
    {
        /// <summary>
        /// Static and Lazy, so one INet instance is shared by every WebFileUpdate and created only
        /// on first use.
        /// </summary>
        private static Lazy<INet> inet;
        public INet Inet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        private Service m_Service = null;

        private ProductInfo.Applications application;

        public ProductInfo.Applications Application
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ProductInfo.Applications.DaVinci;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebFileUpdate()
        {
        }

        /// <summary>
        /// Overload that sets the product application. The parameterless constructor leaves that
        /// choice to the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebFileUpdate(ProductInfo.Applications application)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasFileBeenModified(string strUrl, string strFilePath)
        {
            return false;
        }

        /// <summary>
        /// Overload without a relative URL, for callers that give only the section and the local
        /// path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateFile(
            string strAlaRedunSection,
            string strFilePath,
            WebFileUpdateMode updateMode,
            WebFileUpdate.ValidateFile validateFileCallback)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateFile(
            string strAlaRedunSection,
            string strFilePath,
            WebFileUpdateMode updateMode,
            WebFileUpdate.ValidateFile validateFileCallback,
            string strRelativeUrl)
        {
            return false;
        }

        /// <summary>
        /// Callback given the path of the file to check. Returning false tells the update that the
        /// file is not usable.
        /// </summary>
        public delegate bool ValidateFile(string strPath);
    }
}
