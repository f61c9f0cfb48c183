/*
 * Defines an immutable folder record for COM clients. IWTFolder exposes seven read-only
 * properties, and WTFolder sets all of them once in its constructor. ChatManager builds these from
 * folder responses and passes them on wrapped in object arrays.
 */
using System;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    [System.Runtime.InteropServices.GuidAttribute("0CEBA0C5-0B55-4d2d-97AD-34C701EC8E2B")]
    public interface IWTFolder
    {
        int FolderID
        {
            get;
        }

        int ParentID
        {
            get;
        }

        string DirName
        {
            get;
        }

        string Descrip
        {
            get;
        }

        int Flags
        {
            get;
        }

        string DriveSerialNum
        {
            get;
        }

        bool ForceRebuild
        {
            get;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("E6EBD3BA-D3A0-481c-8E1F-42D7E087B8E5")]
    [System.Runtime.InteropServices.ProgId("eldefen.XSitesDesktop.Plugins.Chat.WTFolder")]
    public class WTFolder : IWTFolder
    {
        private int m_nFolderID;
        private int m_nParentID;
        private int m_nFlags;
        private bool m_bForceRebuild;
        private string m_strDirName;
        private string m_strDescrip;
        private string m_strDriveSerialNum;

        /// <summary>
        /// The parameter order (ID, parent ID, flags, rebuild flag, name, description, serial)
        /// differs from the interface's property order. ChatManager's calls follow this order, so
        /// reordering parameters of the same type would silently swap values.
        /// </summary>
        public WTFolder(int nFolderID,
            int nParentID,
            int nFlags,
            bool bForceRebuild,
            string strDirName,
            string strDescrip,
            string strDriveSerialNum)
        {
            this.m_nFolderID = nFolderID;
            this.m_nParentID = nParentID;
            this.m_nFlags = nFlags;
            this.m_bForceRebuild = bForceRebuild;
            this.m_strDirName = strDirName;
            this.m_strDescrip = strDescrip;
            this.m_strDriveSerialNum = strDriveSerialNum;
        }

        /// <summary>
        /// Every property just returns its field, and there are no setters, so a folder cannot
        /// change after it is built.
        /// </summary>
        public int FolderID
        {
            get { return this.m_nFolderID; }
        }

        public int ParentID
        {
            get { return this.m_nParentID; }
        }

        public string DirName
        {
            get { return this.m_strDirName; }
        }

        public string Descrip
        {
            get { return this.m_strDescrip; }
        }

        public int Flags
        {
            get { return this.m_nFlags; }
        }

        public string DriveSerialNum
        {
            get { return this.m_strDriveSerialNum; }
        }

        public bool ForceRebuild
        {
            get { return this.m_bForceRebuild; }
        }
    }
}
