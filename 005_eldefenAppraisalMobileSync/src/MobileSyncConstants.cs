using System;
using System.IO;
using System.Xml;

namespace eldefen.Appraisal.MobileSync
{
    /// <summary>
    /// Names and values of the sync file that MobileSyncManager and SyncFolderInfo share.
    /// </summary>
    public static class MobileSyncConstants
    {
        /// <summary>
        /// The sync file, joined to the data folder by plain concatenation, so it starts with the separator.
        /// </summary>
        public static readonly string SYNC_XML_FILE_WINTOTAL = Path.DirectorySeparatorChar + "MobileSync.xml";

        /// <summary>
        /// The quick-list mode of a folder that has not been synced yet.
        /// </summary>
        public const int QL_MODE_DRAFT = 0;

        /// <summary>
        /// Puts xNewNode right after xRefNode under xRefNode's parent. A parent with no children yet gives a
        /// null xRefNode; the node then goes under the document element.
        /// </summary>
        public static XmlNode NodeInsertAfter(XmlNode xNewNode, XmlNode xRefNode)
        {
            XmlNode xParent = xRefNode != null ? xRefNode.ParentNode : xNewNode.OwnerDocument.DocumentElement;
            return xParent.InsertAfter(xNewNode, xRefNode);
        }
    }

    /// <summary>
    /// A pairing, validation or sync-file failure reported to the caller of MobileSyncManager.
    /// </summary>
    public class MobileSyncException : Exception
    {
        public MobileSyncException(string strMessage) : base(strMessage)
        {
        }
    }
}
