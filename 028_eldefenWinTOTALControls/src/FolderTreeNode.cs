/*
 * Extends TreeNode with a folder path, folder type, sync state and load flags. The path is kept in
 * Tag, which FolderTree also reads directly for drive matching and type parsing.
 */
using System;
using System.Windows.Forms;
using eldefen.Common.Library;
using eldefen.Appraisal.MobileSync;

namespace eldefen.WinTOTAL.Controls
{
	/// <summary>
	/// Summary description for FolderTreeNode.
	/// </summary>
	public class FolderTreeNode : TreeNode
	{
		#region ====== DATA MEMBERS ======

		private FMFolderType m_eFolderType;
		private MobileSyncFolderState m_DaVinciSyncFolderState;
		private bool m_bSubFoldersLoaded;
		private FMFolderLoadState m_eFolderLoadState;

		#endregion ====== END 'DATA MEMBERS' ======

		#region ====== CONSTRUCTORS ======

		public FolderTreeNode() : base()
		{
		}

		public FolderTreeNode(string text) : base(text)
		{
		}

		public FolderTreeNode(string text, int imageIndex, int selectedImageIndex) : base(text, imageIndex, selectedImageIndex)
		{

		}

		public FolderTreeNode(string text, int imageIndex, int selectedImageIndex, string strFolderPath) : base(text, imageIndex, selectedImageIndex)
		{
			this.FolderPath = strFolderPath;
		}

		public FolderTreeNode(string text, int imageIndex, int selectedImageIndex, string strFolderPath, FMFolderType eFolderType) : base(text, imageIndex, selectedImageIndex)
		{
			this.FolderPath = strFolderPath;
			this.FolderType = eFolderType;
		}

		public FolderTreeNode(string text, int imageIndex, int selectedImageIndex, string strFolderPath, FMFolderType eFolderType, MobileSyncFolderState eDaVinciSyncFolderState) : base(text, imageIndex, selectedImageIndex)
		{
			this.FolderPath = strFolderPath;
			this.FolderType = eFolderType;
			this.DaVinciSyncFolderState = eDaVinciSyncFolderState;
		}

		#endregion ====== END 'CONSTRUCTORS' ======

		#region ====== PROPERTIES ======

		/// <summary>
		/// Tag is written as "path|FMFolderType:n", where n is the numeric type at the time of the
		/// write, such as "D:\Reports|FMFolderType:2". A later FolderType change leaves the tag as
		/// it is. The getter returns the text before the first '|', or null when Macros.Exists
		/// rejects the Tag. A null path gives a tag starting with "|", which reads back as an empty
		/// string.
		/// </summary>
		public string FolderPath
		{
			get 
			{
				if (Macros.Exists(this.Tag) == false)
					return null;
				else
				{
					char[] chTag = {'|'};
					return this.Tag.ToString().Split(chTag)[0];
				}
			}
			set {this.Tag = value + "|FMFolderType:" + this.m_eFolderType.ToString("d");}
		}
	
		public FMFolderType FolderType
		{
			get { return this.m_eFolderType; }
			set { this.m_eFolderType = value; }
		}


		public MobileSyncFolderState DaVinciSyncFolderState
		{
			get { return this.m_DaVinciSyncFolderState; }
			set { this.m_DaVinciSyncFolderState = value; }
		}

		/// <summary>
		/// True for nodes added directly to the tree's Nodes, and also for a node not yet added
		/// anywhere.
		/// </summary>
		public bool IsRootFolder
		{
			get { return (this.Parent == null); }
		}

		/// <summary>
		/// Set by FolderTree once a node's children have been listed from disk.
		/// </summary>
		public bool SubFoldersLoaded
		{
			get { return this.m_bSubFoldersLoaded; }
			set { this.m_bSubFoldersLoaded = value; }
		}

		/// <summary>
		/// Read by FolderTree's refresh logic: NotLoaded stops a refresh, Loaded lets
		/// FoldersNeedRefresh descend, and RefreshNeeded marks the node as stale.
		/// </summary>
		public FMFolderLoadState FolderLoadState
		{
			get { return this.m_eFolderLoadState; }
			set { this.m_eFolderLoadState = value; }
		}

		#endregion ====== END 'PROPERTIES' ======
	}
}
