/*
 * Shows report folders, a sync folder area and drives as a tree of FolderTreeNode objects, builds
 * it from the file system and keeps it in step with disk and device changes. LoadFolders clears
 * the tree, adds one root per enabled category through AddRootNodeFileSystem, then replays the
 * expand and select state written by SaveFolderState. Subfolders are listed by
 * AddSubNodeFileSystem and VerifySubfoldersLoaded, which call each other. Ordinary folders get a
 * "- waiting -" placeholder that BeforeExpand replaces on demand, while sync folders are walked
 * level by level in full. Folder nodes carry a Tag of the form "path|FMFolderType:n", and path
 * lookups, renames and saved state all depend on it. Removable drives come from a worker thread
 * and from device events, and the node changes are passed through Invoke to the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using eldefen.Common.Library;
using eldefen.Appraisal.MobileSync;

namespace eldefen.WinTOTAL.Controls
{
	/// <summary>
	/// Summary description for FolderTree.
	/// </summary>
	public partial class FolderTree : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ImageList imageList1;
		private eldefen.WinTOTAL.Controls.alaTreeView treeFolders;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Chooses the source LoadFolders builds from; only FromFileSystem adds nodes.
		/// </summary>
		private eldefen.WinTOTAL.Controls.FolderTree.FolderDataLoadMode m_FolderLoadMode;
		/// <summary>
		/// Category switches read by LoadFoldersFromFileSystem; set them before LoadFolders,
		/// because a later change has no effect until the next load.
		/// </summary>
		private bool m_bShowPrivateFolders = false;
		private bool m_bShowPublicFolders = false;
		private bool m_bShowDaVinciSyncFolders = false;
		private bool m_bShowRemovableDrives = false;
		private bool m_bShowCDDrives = false;
		private bool m_bShowDeletedItems = false;
		private bool m_bShowAttachedFolders = false;
		private bool m_bShowAuroraFolders = false;
		/// <summary>
		/// Root paths for the private, public and deleted categories; a path whose folder does not
		/// exist yields no root node.
		/// </summary>
		private string m_strPrivateReportsFolder = null;
		private string m_strPublicReportsFolder = null;
		private string m_strDeletedReportsFolder = null;
		private string m_strPrivateReportsTitle = null;
		private string m_strPublicReportsTitle = null;

		/// <summary>
		/// Holders for the delegates passed to BeginInvoke; each call that queues work stores a
		/// fresh instance here.
		/// </summary>
		private DelegateAddRootNodeFileSystem m_DelegateAddRootNodeFileSystem;
		private DelegateAddSubNodeFileSystem m_DelegateAddSubNodeFileSystem;

		/// <summary>
		/// Raises DeviceArrived and DeviceRemoved once FolderTree_Load starts detection;
		/// RefreshFolder detaches and re-attaches the handlers.
		/// </summary>
		private DriveDetector m_oDriveDetector = new DriveDetector();
		/// <summary>
		/// Set by BeginAddRemoveableDrives, which replaces the reference with a new thread on every
		/// call.
		/// </summary>
		private Thread m_oDriveEnumerator = null;
		private bool m_bCancel = false;

		private SettingsManager m_oSettingsManager;
		private MobileSyncManager m_MobileSyncManager;

		public delegate void FolderSelectedHandler(object sender, FolderTreeEventsArgs e);
		/// <summary>
		/// Backing delegate for AfterFolderSelected; null while no handler is attached.
		/// </summary>
		private FolderSelectedHandler FolderSelected;

		private delegate void DelegateAddRootNodeFileSystem(string strFolderPath, string strText, FMFolderType eDefaultFolderType, int nImageIndexRoot, int nImageIndexSub, bool bExpand, bool bInsertSeparator);
		private delegate void DelegateAddSubNodeFileSystem(FolderTreeNode a_NodeParent, int nImageIndex, bool bAddSubNodes, FMFolderType eDefaultFolderType);

		public enum FolderDataLoadMode
		{
			FromFileSystem = 0,
			FromDatabase = 1
		}

		public FolderTree()
		{
			this.InitializeComponent();
		}

		#region ====== PROPERTIES ======

		public SettingsManager SettingsManager
		{
			get { return this.m_oSettingsManager; }
			set { this.m_oSettingsManager = value; }
		}

		public bool ShowPrivateFolders
		{
			get { return this.m_bShowPrivateFolders; }
			set { this.m_bShowPrivateFolders = value; }
		}

		public bool ShowPublicFolders
		{
			get { return this.m_bShowPublicFolders; }
			set { this.m_bShowPublicFolders = value; }
		}

		public bool ShowDaVinciSyncFolders
		{
			get { return this.m_bShowDaVinciSyncFolders; }
			set { this.m_bShowDaVinciSyncFolders = value; }
		}

		public bool ShowRemovableDrives
		{
			get { return this.m_bShowRemovableDrives; }
			set { this.m_bShowRemovableDrives = value; }
		}

		public bool ShowCDDrives
		{
			get { return this.m_bShowCDDrives; }
			set { this.m_bShowCDDrives = value; }
		}

		public bool ShowDeletedItems
		{
			get { return this.m_bShowDeletedItems; }
			set { this.m_bShowDeletedItems = value; }
		}

		public bool ShowAttachedFolders
		{
			get { return this.m_bShowAttachedFolders; }
			set { this.m_bShowAttachedFolders = value; }
		}

		public bool ShowAuroraFolders
		{
			get { return this.m_bShowAuroraFolders; }
			set { this.m_bShowAuroraFolders = value; }
		}
		
		public FolderTree.FolderDataLoadMode FolderLoadMode
		{
			get { return this.m_FolderLoadMode; }
			set { this.m_FolderLoadMode = value; }
		}

		public string ReportsFolderPrivate
		{
			get { return this.m_strPrivateReportsFolder; }
			set { this.m_strPrivateReportsFolder = value; }
		}

		public string ReportsFolderPublic
		{
			get { return this.m_strPublicReportsFolder; }
			set { this.m_strPublicReportsFolder = value; }
		}

		public string ReportsFolderDeleted
		{
			get { return this.m_strDeletedReportsFolder; }
			set { this.m_strDeletedReportsFolder = value; }
		}

		/// <summary>
		/// Returns false and ignores writes while the inner tree view does not exist.
		/// </summary>
		public bool LabelEdit
		{
			get 
			{ 
				if (this.treeFolders != null)
					return this.treeFolders.LabelEdit;
				else
					return false;
			}
			set 
			{ 
				if (this.treeFolders != null)
					this.treeFolders.LabelEdit = value;
			}
		}

		public eldefen.WinTOTAL.Controls.alaTreeView TreeViewControl
		{
			get { return this.treeFolders; }
		}

		public MobileSyncManager MobileSyncManager
		{
			get { return this.m_MobileSyncManager; }
			set { this.m_MobileSyncManager = value; }
		}

		#endregion ====== END 'PROPERTIES' ======

		#region ====== PUBLIC METHODS ======

		/// <summary>
		/// Rebuilds the tree and returns the number of enabled categories, not the number of nodes
		/// added. FromDatabase leaves the tree empty and returns 0. Saved state is replayed inside
		/// the same BeginUpdate/EndUpdate pair, right after the build.
		/// </summary>
		public int LoadFolders()
		{
			int nFolders = 0;

			this.treeFolders.BeginUpdate();

			switch(this.m_FolderLoadMode)
			{
				case FolderDataLoadMode.FromDatabase:
					break;
				case FolderDataLoadMode.FromFileSystem:
					nFolders = this.LoadFoldersFromFileSystem();
					break;
			}

			this.LoadFolderState();
			this.treeFolders.EndUpdate();

			return nFolders;
		}

		/// <summary>
		/// Writes the tree's shape to a settings node named after this control's Name, which
		/// LoadFolderState reads back under the same name. Nothing happens without a
		/// SettingsManager, and any exception is swallowed.
		/// </summary>
		public void SaveFolderState()
		{
			if (this.m_oSettingsManager == null)
				return;

			// we don't need to save view state, just expand and select states
			try
			{
				XmlNode xNodeFolderState = this.m_oSettingsManager.GetXmlNode(this.Name);
				if (xNodeFolderState != null)
				{
					// Children are removed from the last index down, because RemoveChild shifts
					// the later children to lower positions.
					int i = 0;

					// remove all child nodes from the node link node
					for (i = xNodeFolderState.ChildNodes.Count - 1; i >= 0; i--)
						xNodeFolderState.RemoveChild(xNodeFolderState.ChildNodes.Item(i));
				}
				else
				{
					xNodeFolderState = this.m_oSettingsManager.CreateSettingsNode(this.Name);
				}

				// create the node link node
				foreach(FolderTreeNode oNode in this.treeFolders.Nodes)
					this.SaveNodeState(xNodeFolderState, oNode);

				// write the link
				this.m_oSettingsManager.SerializeSettingsNode(xNodeFolderState);
			}
			catch {}
		}

		public TreeNode AddNewFolder(FolderTreeNode a_NodeParent, string a_strFolderPath)
		{
			return null;
		}

		public TreeNode AddNewFolder(FolderTreeNode a_NodeParent, string a_strFolderPath, FMFolderType a_eFolderType)
		{
			return null;
		}

		/// <summary>
		/// Matches only the first backslash-separated token, and only against the Text of root
		/// nodes. For example, "Reports\Sub" returns the root whose text is exactly "Reports", or
		/// null.
		/// </summary>
		public FolderTreeNode GetNodeByTreePath(string strFolderPath)
		{
			char[] chSep = {'\\'};
			string[] strTokens = strFolderPath.Split(chSep);
			if (strTokens.Length == 0)
				return null;

			return this.GetNodeByName(this.treeFolders.Nodes, (string)strTokens.GetValue(0));
		}

		public FolderTreeNode GetNodeByFileSystemPath(string strFolderPath)
		{
			return this.GetNodeByFileSystemPathCollection(this.treeFolders.Nodes, strFolderPath);
		}

		/// <summary>
		/// Assigns the selection even when no node matches, so an unknown path clears the
		/// selection. EnsureVisible expands collapsed ancestors and scrolls the node into view.
		/// </summary>
		public FolderTreeNode SelectNodeByFileSytemPath(string strFolderPath)
		{
			FolderTreeNode tnNode = this.GetNodeByFileSystemPathCollection(this.treeFolders.Nodes, strFolderPath);
			this.treeFolders.SelectedNode = tnNode;
			if (tnNode != null)
				tnNode.EnsureVisible();

			return tnNode;
		}

		/// <summary>
		/// Reads the type number after the last ':' in the Tag, not the node's FolderType property.
		/// For example, "C:\Reports|FMFolderType:3" splits into "C", "\Reports|FMFolderType" and
		/// "3", giving type 3. A tag with no ':' gives Unknown, and a non-numeric last token makes
		/// int.Parse throw.
		/// </summary>
		public FMFolderType GetFolderType(TreeNode a_TreeNode)
		{
			if (a_TreeNode == null)
				return FMFolderType.Unknown;

			if (a_TreeNode.Tag != null)
			{
				char[] chTag = {':'};
				string[] strTokens = a_TreeNode.Tag.ToString().Split(chTag);

				if (strTokens.Length > 1)
				{
					return (FMFolderType)int.Parse(strTokens[strTokens.Length - 1]);
				}
				else
					return FMFolderType.Unknown;
			}
			else
				return FMFolderType.Unknown;
		}

		#endregion ====== END 'PUBLIC METHODS' ======

		#region ====== PRIVATE METHODS ======

		/// <summary>
		/// Builds the new path by replacing the text after the last backslash, so "D:\Reports\Old"
		/// with "New" becomes "D:\Reports\New". A missing source or an existing target is shown
		/// through DisplayError and returns false. After the move, tags are rewritten starting from
		/// the selected node, so the renamed folder's node must be the current selection.
		/// </summary>
		public bool RenameFolder(string strExistingFolderPath, string strNewFolderName)
		{
			try
			{
				string strNewFolderPath = strExistingFolderPath.Substring(0, strExistingFolderPath.LastIndexOf("\\")) + "\\" + strNewFolderName;	

				if (!Directory.Exists(strExistingFolderPath))
					throw new Exception(strExistingFolderPath + " folder no longer exists");

				if (Directory.Exists(strNewFolderPath))
					throw new Exception(strNewFolderPath + " folder already exists");

				Directory.Move(strExistingFolderPath, strNewFolderPath);
				this.RenameNodeTags((FolderTreeNode)this.treeFolders.SelectedNode, strExistingFolderPath, strNewFolderPath);

				return true;
			}
			catch(Exception oEx)
			{
				Macros.DisplayError(oEx);
			}

			return false;
		}

		/// <summary>
		/// Null or empty input returns false with no message, and a rejected name returns false
		/// after ValidateFolderName's message. An existing folder returns false silently. On
		/// success the parent path is refreshed, so the new folder appears only if it passes
		/// AddSubNodeFileSystem's listing filters.
		/// </summary>
		public bool CreateNewFolder(string strRootFolderPath, string strFolderName)
		{
			try
			{
				if (strRootFolderPath == null)
					return false;

				if (strFolderName == null || strFolderName.Length == 0)
					return false;

				if (!this.ValidateFolderName(strRootFolderPath, strFolderName))
					return false;

				string strNewFolderPath = strRootFolderPath + "\\" + strFolderName;
				if (!Directory.Exists(strNewFolderPath))
				{
					Directory.CreateDirectory(strNewFolderPath);
					this.RefreshFolder(strRootFolderPath);
					return true;
				}
				else
					return false;
			}
			catch(Exception oEx)
			{
				Macros.DisplayError(oEx);
				return false;
			}
		}

		/// <summary>
		/// Reloads one node's children from disk and returns false only for a null node. The scan
		/// sets bAddSubNodes at the first listed subfolder that has subfolders of its own, either
		/// on disk or according to RootFolderHasSubfoldersViaMobileSync. Other nodes are listed
		/// with their own type and selected image, and do not descend eagerly.
		/// </summary>
		public bool VerifySubfoldersLoaded(FolderTreeNode a_NodeParent)
		{
			if (a_NodeParent == null)
				return false;

			a_NodeParent.Nodes.Clear();

			DirectoryInfo oInfoParent = new DirectoryInfo(a_NodeParent.FolderPath);

			bool bAddSubNodes = false;
			foreach(DirectoryInfo oInfoSub in oInfoParent.GetDirectories())
			{
				//ignore hidden folders and ignore legacy Adobe folders
				if (oInfoSub.Name.StartsWith("[") || oInfoSub.Name.ToUpper() == "ADOBE")
					continue;
				else if (Macros.IsP2File(oInfoSub.FullName))
					continue;
				else if (oInfoSub.Attributes.HasFlag(FileAttributes.Hidden) || oInfoSub.Attributes.HasFlag(FileAttributes.Hidden))
					continue;
				else if (Directory.GetFiles(oInfoSub.FullName, "build.xml").Length == 0)
					continue;

				// Reached only after the filters above have skipped names starting with "[", ADOBE
				// in any case, P2 folders, hidden folders and folders without build.xml.
				if (Directory.GetDirectories(oInfoSub.FullName).GetLength(0) > 0 || RootFolderHasSubfoldersViaMobileSync(oInfoSub.FullName))
				{
						bAddSubNodes = true;
						break;
				}
			}

			// Sync folder and drive nodes go through the two-argument overload, which lists their
			// children as DaVinciSyncFolder with image 6 and passes the scan's flag on.
			if (a_NodeParent.FolderType == FMFolderType.DaVinciSyncFolder || a_NodeParent.FolderType == FMFolderType.Drive)
				this.AddSubNodeFileSystem(a_NodeParent, bAddSubNodes);
			else
				this.AddSubNodeFileSystem(a_NodeParent, a_NodeParent.SelectedImageIndex, false, a_NodeParent.FolderType);

			a_NodeParent.SubFoldersLoaded = true;
			a_NodeParent.Expand();
			return true;
		}

		public bool FoldersNeedRefresh()
		{
			foreach(FolderTreeNode tnNode in this.treeFolders.Nodes)
			{
				if (this.FoldersNeedRefresh(tnNode))
					return true;
			}

			return false;
		}

		/// <summary>
		/// True if a node marked RefreshNeeded is reachable. The walk descends only into Loaded
		/// nodes, so a flag below a NotLoaded node is not seen. For example, a Loaded root with a
		/// RefreshNeeded child gives true.
		/// </summary>
		private bool FoldersNeedRefresh(FolderTreeNode oNode)
		{
			if (oNode.FolderLoadState == FMFolderLoadState.Loaded)
			{
				foreach(FolderTreeNode oSubNode in oNode.Nodes)
				{
					if (this.FoldersNeedRefresh(oSubNode))
						return true;
				}
			}

			return (oNode.FolderLoadState == FMFolderLoadState.RefreshNeeded);
		}

		/// <summary>
		/// A RootPortfolio node reloads the whole tree, and a NotLoaded node is left unchanged.
		/// Detaching the device handlers before the rebuild and re-attaching them afterwards leaves
		/// each handler attached once, however often this runs.
		/// </summary>
		public void RefreshFolder(FolderTreeNode oNode)
		{
			if (oNode == null)
				return;

			if (oNode.FolderType == FMFolderType.RootPortfolio)
			{
				this.LoadFolders();
				return;
			}

			if (oNode.FolderLoadState == FMFolderLoadState.NotLoaded)
				return;

			this.treeFolders.BeginUpdate();

			this.m_oDriveDetector.DeviceRemoved -= new DriveDetector.DeviceEventHandler(this.m_oDriveDetector_DeviceRemoved);
			this.m_oDriveDetector.DeviceArrived -= new DriveDetector.DeviceEventHandler(this.m_oDriveDetector_DeviceArrived);

			if (oNode.FolderType == FMFolderType.DaVinciSyncFolder)
			{
				this.VerifySubfoldersLoaded(oNode);
				this.LoadFolderState();
			}
			else
			{
				if (oNode.FolderType == FMFolderType.Drive)
				{
					// A tag of exactly "FMFolderType:" plus the Drive number, with no path, marks
					// the drive category root. Refreshing it re-runs the removable drive scan on a
					// worker thread instead of listing a folder.
					if (oNode.Tag.ToString() == "FMFolderType:" + Convert.ToInt32(FMFolderType.Drive).ToString())
					{
						this.BeginAddRemoveableDrives();
						oNode.FolderLoadState = FMFolderLoadState.Loaded;
						oNode.Expand();
						this.LoadFolderState();
					}
					else
					{
						this.VerifySubfoldersLoaded(oNode);
						this.LoadFolderState();
					}
				}
				else
				{
					this.VerifySubfoldersLoaded(oNode);
					this.LoadFolderState();
				}
			}

			this.m_oDriveDetector.DeviceRemoved += new DriveDetector.DeviceEventHandler(this.m_oDriveDetector_DeviceRemoved);
			this.m_oDriveDetector.DeviceArrived += new DriveDetector.DeviceEventHandler(this.m_oDriveDetector_DeviceArrived);		

			this.treeFolders.EndUpdate();
		}

		public void RefreshFolder()
		{
			this.RefreshFolder((FolderTreeNode)this.treeFolders.SelectedNode);
		}

		/// <summary>
		/// A path not yet in the tree refreshes its parent's node instead. For example, a new
		/// "D:\Reports\Job" refreshes the node for "D:\Reports". If neither path has a node,
		/// RefreshFolder(null) does nothing.
		/// </summary>
		public void RefreshFolder(string strFolderPath)
		{
			FolderTreeNode tnNode = this.GetNodeByFileSystemPathCollection(this.treeFolders.Nodes, strFolderPath);
			if (tnNode == null)
				this.RefreshFolder(this.GetNodeByFileSystemPathCollection(this.treeFolders.Nodes, Path.GetDirectoryName(strFolderPath)));
			else
				this.RefreshFolder(tnNode);
		}

		/// <summary>
		/// A root node, or a node that is its parent's only child, is handled by refreshing the
		/// parent path, which rebuilds that parent's children from disk. Any other node is simply
		/// detached, and a path with no node is ignored.
		/// </summary>
		public void RemoveFolderByFileSystemPath(string strFolderPath)
		{
			FolderTreeNode tnNode = this.GetNodeByFileSystemPathCollection(this.treeFolders.Nodes, strFolderPath);
			if (tnNode == null)
			{
				return;
			}
			else if (tnNode.Parent == null || tnNode.Parent.Nodes.Count == 1)
			{
				this.RefreshFolder(this.GetNodeByFileSystemPathCollection(this.treeFolders.Nodes, Path.GetDirectoryName(strFolderPath)));
				return;
			}
			else
			{
				tnNode.Parent.Nodes.Remove(tnNode);
				return;
			}
		}

		/// <summary>
		/// The node's tag is rebuilt from strNewPath and its FolderType. Each child's new path
		/// swaps the old text inside its current path, so with old "D:\R\Old" and new "D:\R\New",
		/// child "D:\R\Old\A" becomes "D:\R\New\A".
		/// </summary>
		private void RenameNodeTags(FolderTreeNode tnNode, string strExistingFolderPath, string strNewPath)
		{
			if (tnNode == null)
				return;

			if (tnNode.Tag != null && tnNode.Tag.ToString() != null)
				tnNode.Tag = strNewPath + "|FMFolderType:" + tnNode.FolderType.ToString("d");

			foreach(FolderTreeNode tnSub in tnNode.Nodes)
				this.RenameNodeTags(tnSub, strExistingFolderPath, tnSub.FolderPath.Replace(strExistingFolderPath, strNewPath));
		}

		/// <summary>
		/// Clears the tree and adds one root per enabled category, in this order: private, public,
		/// sync area, Aurora, deleted, then drives or CD. When FMApp.IsWindows8 is false, roots are
		/// queued with BeginInvoke and added when the message loop runs them after this call
		/// returns, so the control's handle must already exist. Otherwise they are added at once.
		/// The count is of enabled categories, so a missing folder or several drives do not change
		/// it.
		/// </summary>
		private int LoadFoldersFromFileSystem()
		{
			this.treeFolders.Nodes.Clear();
			this.treeFolders.BeginUpdate();

			IAsyncResult asyncResult;
			int nFolders = 0;

			if (this.m_bShowPrivateFolders)
			{
				nFolders++;

				if (!FMApp.IsWindows8())
				{
					this.m_DelegateAddRootNodeFileSystem = new DelegateAddRootNodeFileSystem(this.AddRootNodeFileSystem);
					asyncResult = this.BeginInvoke(this.m_DelegateAddRootNodeFileSystem, new object[] {this.m_strPrivateReportsFolder, FMFolderType.RootPrivate.Locale(), FMFolderType.RootPrivate, FMImages.PrivateReportsFolderClosed, FMImages.PrivateReportsFolderOpen, false, false});
				}
				else
					this.AddRootNodeFileSystem(this.m_strPrivateReportsFolder, FMFolderType.RootPrivate.Locale(), FMFolderType.RootPrivate, FMImages.PrivateReportsFolderClosed, FMImages.PrivateReportsFolderOpen, false, false);
			}

			if (this.m_bShowPublicFolders)
			{
				nFolders++;

				if (!FMApp.IsWindows8())
				{
					this.m_DelegateAddRootNodeFileSystem = new DelegateAddRootNodeFileSystem(this.AddRootNodeFileSystem);
					asyncResult = this.BeginInvoke(this.m_DelegateAddRootNodeFileSystem, new object[] {this.m_strPublicReportsFolder, FMFolderType.RootPublic.Locale(), FMFolderType.RootPublic, FMImages.PublicReportsFolderClosed, FMImages.PublicReportsFolderOpen, false, false});
				}
				else
					this.AddRootNodeFileSystem(this.m_strPublicReportsFolder, FMFolderType.RootPublic.Locale(), FMFolderType.RootPublic, FMImages.PublicReportsFolderClosed, FMImages.PublicReportsFolderOpen, false, false);
			}

			if (this.m_bShowDaVinciSyncFolders)
			{
				nFolders++;

				if (!FMApp.IsWindows8())
				{
					this.m_DelegateAddRootNodeFileSystem = new DelegateAddRootNodeFileSystem(this.AddRootNodeFileSystem);
					asyncResult = this.BeginInvoke(this.m_DelegateAddRootNodeFileSystem, new object[] {Path.GetDirectoryName(Application.UserAppDataPath), FMFolderType.RootApp.Locale(), FMFolderType.RootApp, FMImages.DaVinciSyncFolderClosed, FMImages.DaVinciSyncFolderOpen, false, false});
				}
				else
					this.AddRootNodeFileSystem(Path.GetDirectoryName(Application.UserAppDataPath), FMFolderType.RootApp.Locale(), FMFolderType.RootApp, FMImages.DaVinciSyncFolderClosed, FMImages.DaVinciSyncFolderOpen, false, false);
			}

			// Aurora is added only while attached folders are off, always synchronously, with the
			// literal path "Aurora".
			if (this.m_bShowAuroraFolders && !this.m_bShowAttachedFolders)
			{
				nFolders++;
				this.AddRootNodeFileSystem("Aurora", FMFolderType.RootAurora.Locale(), FMFolderType.RootAurora, FMImages.AuroraFolderClosed, FMImages.AuroraFolderOpen, false, false);
			}

			if (this.m_bShowDeletedItems)
			{
				nFolders++;

				if (!FMApp.IsWindows8())
				{
					this.m_DelegateAddRootNodeFileSystem = new DelegateAddRootNodeFileSystem(this.AddRootNodeFileSystem);
					asyncResult = this.BeginInvoke(this.m_DelegateAddRootNodeFileSystem, new object[] {this.m_strDeletedReportsFolder, FMFolderType.RootDeleted.Locale(), FMFolderType.RootDeleted, FMImages.DeletedReportsFolderClosed, FMImages.DeletedReportsFolderOpen, false, true});
				}
				else
					this.AddRootNodeFileSystem(this.m_strDeletedReportsFolder, FMFolderType.RootDeleted.Locale(), FMFolderType.RootDeleted, FMImages.DeletedReportsFolderClosed, FMImages.DeletedReportsFolderOpen, false, true);
			}

			if (this.m_bShowRemovableDrives)
			{
				nFolders++;

				if (!FMApp.IsWindows8())
				{
					this.m_DelegateAddRootNodeFileSystem = new DelegateAddRootNodeFileSystem(this.AddRootNodeFileSystem);
					asyncResult = this.BeginInvoke(new DelegateAddRootNodeFileSystem(this.AddRootNodeFileSystem), new object[] {"Drive", FMFolderType.Drive.Locale(), FMFolderType.Drive, FMImages.DriveFixed, FMImages.DriveFixed, true, false});
				}
				else
					this.AddRootNodeFileSystem("Drive", FMFolderType.Drive.Locale(), FMFolderType.Drive, FMImages.DriveFixed, FMImages.DriveFixed, false, false);
			}
			else if (this.m_bShowCDDrives)
			{
				// The CD category is used only when removable drives are off; it queues a "CD"
				// root and also starts the removable drive thread.
				nFolders++;
				this.m_DelegateAddRootNodeFileSystem = new DelegateAddRootNodeFileSystem(this.AddRootNodeFileSystem);
				asyncResult = this.BeginInvoke(new DelegateAddRootNodeFileSystem(this.AddRootNodeFileSystem), new object[] {"CD", FMFolderType.Drive.Locale(), FMFolderType.Drive, FMImages.DriveFixed, FMImages.DriveFixed, true, false});
				this.BeginAddRemoveableDrives();
			}			

			this.treeFolders.EndUpdate();

			return nFolders;
		}

		/// <summary>
		/// The display text picks one of two paths. Text "Drive" adds a node for each fixed or
		/// unknown-type drive formatted NTFS, ReFS, FAT or FAT32 that has no node yet. Any other
		/// text adds a single root for strFolderPath if that folder exists. Exceptions are
		/// swallowed, so a failure keeps the nodes already added.
		/// </summary>
		private void AddRootNodeFileSystem(string strFolderPath, string strText, FMFolderType eDefaultFolderType, int nImageIndexRoot, int nImageIndexSub, bool bExpand, bool bInsertSeparator)
		{
			FolderTreeNode oNode;
			DirectoryInfo oInfo;

			try 
			{
				if (strText == "Drive")
				{
					foreach ( DriveInfo drive in DriveInfo.GetDrives() )
					{
						if ((drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Unknown) &&
							(drive.DriveFormat == "NTFS" || drive.DriveFormat == "ReFS" || drive.DriveFormat == "FAT" || drive.DriveFormat == "FAT32") &&
							drive.DriveFormat != "CDFS")
						{
							// Drive nodes are matched by the first two tag characters, such as
							// "C:", so a second load adds nothing for drives already shown.
							if (this.FindDriveNode(drive.Name.Substring(0,2)) == null)
							{
								// When bInsertSeparator is set, a separator row without a tag is
								// added before each new drive node.
								if (bInsertSeparator)
								{
									oNode = new FolderTreeNode("-----------------------------------------------------------");
									oNode.NodeFont = new Font(Font.FontFamily, Font.SizeInPoints - 2);
									this.treeFolders.Nodes.Add(oNode);
								}

								oInfo = new DirectoryInfo(drive.Name);

								StringBuilder lpVolumeNameBuffer = new StringBuilder(256);
								Int32 lpVolumeSerialNumber;
								UInt32 lpMaximumComponentLength;
								UInt32 lpFileSystemFlags;
								StringBuilder lpFileSystemNameBuffer = new StringBuilder(256);

								Boolean bResult = FMApp.GetVolumeInformation(oInfo.FullName,lpVolumeNameBuffer,  lpVolumeNameBuffer.Capacity,
									out lpVolumeSerialNumber, 
									out lpMaximumComponentLength, 
									out lpFileSystemFlags, 
									lpFileSystemNameBuffer, 
									lpFileSystemNameBuffer.Capacity);

								string strDrive = oInfo.FullName;
								// With a volume label the text is the letter, a colon, two spaces
								// and the label, such as "D:  Backup"; without a label it is the
								// root path "D:\".
								if (lpVolumeNameBuffer.ToString().Length > 0)
									strDrive = oInfo.FullName.Substring(0, 1) + ":  " + lpVolumeNameBuffer.ToString();

								oNode = new FolderTreeNode(strDrive, nImageIndexRoot, nImageIndexRoot, oInfo.FullName, eDefaultFolderType);
								oNode.FolderLoadState = FMFolderLoadState.Loaded;
								oNode.ToolTipText = oInfo.FullName;
								oNode.Expand();
								this.treeFolders.Nodes.Add(oNode);
							}
						}
					}
				}
				else
				{
					oInfo = new DirectoryInfo(strFolderPath);

					// Verify reports folder existence
					if (oInfo.Exists)
					{
						oNode = new FolderTreeNode(strText, nImageIndexRoot, nImageIndexSub, oInfo.FullName, eDefaultFolderType);
						oNode.FolderLoadState = FMFolderLoadState.Loaded;
						// Expands when bExpand is set or when the type's enum name ends in "Sync".
						if (bExpand || oNode.FolderType.ToString().EndsWith("Sync"))
							oNode.Expand();

						this.treeFolders.Nodes.Add(oNode);
						this.m_DelegateAddSubNodeFileSystem = new DelegateAddSubNodeFileSystem(this.AddSubNodeFileSystem);
					}
					else 
						oNode = null;

					// When FMApp.IsWindows8 is false, the child listing is queued with
					// BeginInvoke, with bAddSubNodes true only for DaVinciSyncFolder. Otherwise
					// children are loaded here only for that type, and other roots are just
					// expanded.
					if (!FMApp.IsWindows8())
					{
						IAsyncResult asyncResult;
						if (oNode != null)
							asyncResult = this.BeginInvoke(this.m_DelegateAddSubNodeFileSystem, new object[] {oNode, nImageIndexSub, (eDefaultFolderType == FMFolderType.DaVinciSyncFolder), eDefaultFolderType});
					}
					else
					{
						oNode.SubFoldersLoaded = false;

						if (eDefaultFolderType == FMFolderType.DaVinciSyncFolder)
							this.VerifySubfoldersLoaded(oNode);

						oNode.Expand();
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Uses image index 6 and type DaVinciSyncFolder, whatever the parent's own type.
		/// </summary>
		private void AddSubNodeFileSystem(FolderTreeNode a_NodeParent, bool bAddSubNodes)
		{
			this.AddSubNodeFileSystem(a_NodeParent, 6, bAddSubNodes, FMFolderType.DaVinciSyncFolder);
		}

		/// <summary>
		/// Uses image index 5 with the caller's type.
		/// </summary>
		private void AddSubNodeFileSystem(FolderTreeNode a_NodeParent, bool bAddSubNodes, FMFolderType eDefaultFolderType)
		{
			this.AddSubNodeFileSystem(a_NodeParent, 5, bAddSubNodes, eDefaultFolderType);
		}

		/// <summary>
		/// Replaces a node's children with one node per listed subfolder. A non-root node whose
		/// folder has vanished is removed from the tree. The IsDisposed check turns calls queued by
		/// BeginInvoke after disposal into no-ops. A subfolder is skipped for a "[" name, ADOBE in
		/// any case, P2 content, hidden or read-only attributes, a missing build.xml (except for
		/// DaVinciSyncFolder) or a sync state of OnlyOnWorkingCopy. Exceptions are swallowed, and
		/// the children added so far are kept.
		/// </summary>
		private void AddSubNodeFileSystem(FolderTreeNode a_NodeParent, int nImageIndex, bool bAddSubNodes, FMFolderType eDefaultFolderType)
		{
			DirectoryInfo oInfo;

			try
			{
				if (this.IsDisposed || a_NodeParent == null)
					return;

				a_NodeParent.Nodes.Clear();

				// verify that the parent node's folder still exists
				if (a_NodeParent.IsRootFolder)
					oInfo = new DirectoryInfo(a_NodeParent.FolderPath);
				else
				{
					oInfo = new DirectoryInfo(a_NodeParent.FolderPath);
					if (!oInfo.Exists)
					{
						a_NodeParent.Remove();
						return;
					}
					else
						a_NodeParent.ToolTipText = oInfo.FullName;
				}

				// inspect each subfolder of the parent node's folder
				foreach(DirectoryInfo oInfoSub in oInfo.GetDirectories())
				{
					//ignore hidden folders and ignore legacy Adobe folders			
					if (oInfoSub.Name.StartsWith("[") || oInfoSub.Name.ToUpper() == "ADOBE")
						continue;
					else if (Macros.IsP2File(oInfoSub.FullName))
						continue;
					else if (oInfoSub.Attributes.HasFlag(FileAttributes.Hidden) || oInfoSub.Attributes.HasFlag(FileAttributes.ReadOnly))
						continue;
					else if (Directory.GetFiles(oInfoSub.FullName, "build.xml").Length == 0 && eDefaultFolderType != FMFolderType.DaVinciSyncFolder)
						continue;
					else
					{ 
						DirectoryInfo oInfoSubSub = new DirectoryInfo(oInfoSub.FullName);
						FolderTreeNode oSubNode;
						MobileSyncFolderState eMobileSyncFolderState = this.GetMobileSyncFolderState(oInfoSub.FullName);
														
						if (eMobileSyncFolderState == MobileSyncFolderState.OnlyOnWorkingCopy)
							continue;
						
						// The node text is the folder description passed through ShortenPath with
						// a 160-pixel limit in the tree's font, so the parent must already be in a
						// tree.
						oSubNode = new FolderTreeNode(this.ShortenPath(this.GetFolderDescription(oInfoSub.FullName, eDefaultFolderType), a_NodeParent.TreeView.Font, 160), nImageIndex, nImageIndex, oInfoSub.FullName, eDefaultFolderType, eMobileSyncFolderState);
						oSubNode.ToolTipText = oInfoSub.FullName;
						oSubNode.SubFoldersLoaded = false;
						// The node is added before its own children load. For DaVinciSyncFolder,
						// VerifySubfoldersLoaded then calls back into this method, so the whole
						// subtree is listed.
						a_NodeParent.Nodes.Add(oSubNode);
						// See if this folder has subfolders

						if (eDefaultFolderType == FMFolderType.DaVinciSyncFolder)
							oSubNode.SubFoldersLoaded = this.VerifySubfoldersLoaded(oSubNode);
						else
						{
							// Other types get a single "- waiting -" child when the folder may
							// have subfolders, so the tree shows an expander;
							// treeFolders_BeforeExpand replaces it with the real listing.
							if (Directory.GetFiles(oInfoSub.FullName, "build.xml").Length > 0 && eDefaultFolderType != FMFolderType.DaVinciSyncFolder)
							{
								if (Directory.GetDirectories(oInfoSub.FullName).GetLength(0) > 0 || RootFolderHasSubfoldersViaMobileSync(oInfoSub.FullName) || GetMobileSyncFolderState(oInfoSub.FullName) == MobileSyncFolderState.OnlyOnWorkingCopy)
									oSubNode.Nodes.Add(new FolderTreeNode("- waiting -", 0, 1, null, FMFolderType.Unknown));
							}


							// && binds tighter than ||, so this reads as (bAddSubNodes and image 5
							// or 6) or DaVinciSyncFolder. The recursive call uses the two-argument
							// overload, so deeper levels are listed as DaVinciSyncFolder with
							// image 6.
							if (bAddSubNodes && (nImageIndex == 5 || nImageIndex == 6) || eDefaultFolderType == FMFolderType.DaVinciSyncFolder)
							{
								oSubNode.SubFoldersLoaded = true;
								this.AddSubNodeFileSystem(oSubNode, bAddSubNodes);
							}
						}
					}

				} // foreach(DirectoryInfo oInfoSub in oInfo.GetDirectories())
			}
			catch (Exception)
			{ 
			} // try
		}

		/// <summary>
		/// Gives Unknown when no MobileSyncManager is set; otherwise the manager supplies the
		/// state.
		/// </summary>
		private MobileSyncFolderState GetMobileSyncFolderState(string strFolderPath)
		{
			if (this.m_MobileSyncManager == null)
				return MobileSyncFolderState.Unknown;

			return this.m_MobileSyncManager.GetSyncFolderState(strFolderPath);
		}

		/// <summary>
		/// Checks root nodes only, comparing the first two characters of each tag with a value such
		/// as "E:"; nodes without a tag are skipped.
		/// </summary>
		private FolderTreeNode FindDriveNode(string strDriveLetter)
		{
			foreach(FolderTreeNode oNode in this.treeFolders.Nodes)
			{
				if (oNode.Tag != null && oNode.Tag.ToString().Substring(0, 2) == strDriveLetter)
					return oNode;
			}

			return null;
		}

		#endregion Private Methods

		#region Folder State Routines

		/// <summary>
		/// Replays the saved settings node for this control's Name onto the current tree, so the
		/// nodes must already exist; saved entries whose path is not found are skipped. Without a
		/// SettingsManager or a saved node nothing changes. Exceptions, such as a missing
		/// attribute, end the replay silently.
		/// </summary>
		private void LoadFolderState()
		{
			if (this.m_oSettingsManager == null)
				return;

			try
			{
				XmlNode xNodeFolderState = this.m_oSettingsManager.GetXmlNode(this.Name);
				if (xNodeFolderState != null)
				{
					this.treeFolders.BeginUpdate();
					foreach(XmlNode xNode in xNodeFolderState.ChildNodes)
						this.LoadNodeState(xNode, this.treeFolders.Nodes);
					this.treeFolders.EndUpdate();
				}
			}
			catch {}
		}

		/// <summary>
		/// Splits the saved "path/text" value on '/' and uses the part before the first '/' as the
		/// path, so "D:\Reports/Private" gives "D:\Reports". The path is searched anywhere below
		/// oNodes, not only at this level. A found node is expanded, selected and focused when
		/// Selected is "true", and its saved children are replayed against its own children.
		/// </summary>
		private void LoadNodeState(XmlNode xNodeFolderState, TreeNodeCollection oNodes)
		{
			char[] chNodeText = {'/'};
			string[] strTokens;
			FolderTreeNode oNode;
			string strNodeText;
			string strChildNodes;

			strTokens = xNodeFolderState.Attributes["NodeText"].Value.Split(chNodeText);
			if (strTokens != null && strTokens.Length > 0)
				strNodeText = strTokens[0].Trim();
			else
				strNodeText = "";

			if (strTokens != null && strTokens.Length > 1)
				strChildNodes = strTokens[1].Trim();
			else
				strChildNodes = "";

			oNode = this.GetNodeByFileSystemPathCollection(oNodes, strNodeText);
			if (oNode != null)
			{
				oNode.Expand();

				if ((string)xNodeFolderState.Attributes["Selected"].Value == "true")
				{
					this.treeFolders.SelectedNode = oNode;
					this.treeFolders.Focus();
				}

				foreach(XmlNode xNode in xNodeFolderState.ChildNodes)
					this.LoadNodeState(xNode, oNode.Nodes);
			}
		}

		/// <summary>
		/// Exact, case-sensitive Text match within one collection, with no descent.
		/// </summary>
		private FolderTreeNode GetNodeByName(TreeNodeCollection oNodes, string strFolderName)
		{
			foreach(FolderTreeNode oNode in oNodes)
			{
				if (oNode.Text == strFolderName)
					return oNode;
			}

			return null;
		}

		/// <summary>
		/// Depth-first, pre-order search with exact, case-sensitive comparison. The first match
		/// wins, so a parent is found before its children. Folders not yet listed into the tree are
		/// not found.
		/// </summary>
		private FolderTreeNode GetNodeByFileSystemPathCollection(TreeNodeCollection oNodes, string strFolderPath)
		{
			foreach(FolderTreeNode oNode in oNodes)
			{
				if (oNode.FolderPath == strFolderPath)
					return oNode;

				if (oNode.Nodes.Count > 0)
				{
					FolderTreeNode oFoundNode = this.GetNodeByFileSystemPathCollection(oNode.Nodes, strFolderPath);
					if (oFoundNode != null)
						return oFoundNode;
				}
			}

			return null;
		}

		/// <summary>
		/// Writes a "Node" element with NodeText "FolderPath/Text" and Selected "true" or "false",
		/// then recurses so the XML nests the same way as the tree.
		/// </summary>
		private void SaveNodeState(XmlNode xNodeFolderState, FolderTreeNode oRootNode)
		{
			XmlNode xNodeLink = this.m_oSettingsManager.CreateSettingsNode(xNodeFolderState, "Node");
			this.m_oSettingsManager.SetXmlNodeValue(xNodeLink, "NodeText", oRootNode.FolderPath + "/" + oRootNode.Text);
			if (oRootNode.TreeView.SelectedNode == oRootNode)
				this.m_oSettingsManager.SetXmlNodeValue(xNodeLink, "Selected", "true");
			else
				this.m_oSettingsManager.SetXmlNodeValue(xNodeLink, "Selected", "false");

			foreach(FolderTreeNode oNode in oRootNode.Nodes)
				this.SaveNodeState(xNodeLink, oNode);
		}

		#endregion Folder State Routines

		#region Utility Routines

		/// <summary>
		/// Checks run in order, and the first failure shows a message box and returns false. They
		/// reject: more than 255 characters, a trailing period, an invalid file name character, a
		/// leading "[" or "." together with any ASCII letter, or an existing file of that name in
		/// the root. For example, ".cache" fails the letter rule while "[123]" passes.
		/// </summary>
		private bool ValidateFolderName(string strRootFolder, string strFolderName)
		{
			Regex oReg = new Regex(@"[a-zA-Z]+");

			if (strFolderName.Length > 255)
			{
				MessageBox.Show("Folder name cannot exceed 255 chararacters.", Application.ProductName + " Error");
				return false;
			}

			if (strFolderName.EndsWith(".")) 
			{ 
				MessageBox.Show("Folder name cannot end with a period.", Application.ProductName + " Error");
				return false;
			}

			if (strFolderName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) 
			{
				MessageBox.Show("Folder name contains one or more of the following illegal charcters:\n" + new string(Path.GetInvalidFileNameChars()), Application.ProductName + " Error");
				return false;
			}

			if ((strFolderName.StartsWith("[") || strFolderName.StartsWith(".")) && oReg.IsMatch(strFolderName))
			{
				MessageBox.Show("New folder name can only start with bracket, period, or underscore if it doesn't contain other characters.", Application.ProductName + " Error");
				return false;
			}

			// TrimEnd prevents a doubled separator when the root already ends in a backslash.
			if (File.Exists(strRootFolder.TrimEnd('\\') + "\\" + strFolderName)) 
			{
				MessageBox.Show("A file with this name already exists in this folder", Application.ProductName + " Error");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the text unchanged if it measures under nMaxWidth and contains a space, or if it
		/// has no backslash after position 0. Otherwise it cuts at the separator found by searching
		/// back from three characters before the last one. It repeats the cut while the text is too
		/// wide and still has a separator and a space, then appends "...\". For example,
		/// "C:\Data\Reports\Jobs" becomes "C:\Data...\". If the backward search finds no separator,
		/// Substring throws and the catch reports the error and returns the text shortened so far.
		/// </summary>
		private string ShortenPath(string strFullPath, Font oFont, int nMaxWidth)
		{
			string strFinalPath = strFullPath;

			try
			{
				Graphics oGraph = this.CreateGraphics();
				string strPathSep = @"\";

				if (!Macros.HasValue(strFullPath))
					return strFullPath;

				//Do nothing if the path is already small enough
				if ((oGraph.MeasureString(strFullPath, oFont).Width < nMaxWidth) && (strFullPath.IndexOf(" ") > -1))
				{
					return strFullPath;
				}
				//Otherwise start chopping at directory seperator chars
				else
				{
					if (strFullPath.LastIndexOf(strPathSep) > 0)
					{        
						//Cut back to the second last occurance of the path sep char.  This removes the last path element (directory or file) while leaving the seperator 
						strFinalPath = strFullPath.Substring(0, strFullPath.LastIndexOf(strPathSep, (strFullPath.LastIndexOf(strPathSep) - 3)));

						while ((oGraph.MeasureString(strFinalPath, oFont).Width > nMaxWidth) && (strFinalPath.LastIndexOf(strPathSep) > 0) && (strFinalPath.IndexOf(" ") > -1))
						{
							//Cut back to the second last occurance of the path sep char.  This removes the last path element (directory or file) while leaving the seperator 
							strFinalPath = strFinalPath.Substring(0, strFinalPath.LastIndexOf(strPathSep, (strFinalPath.LastIndexOf(strPathSep) - 3)));
						}

						//Add elipsis
						strFinalPath = strFinalPath + "..." + strPathSep;
					}
					else
					{
						return strFullPath;
					}
				}

				return strFinalPath;
			}
			catch(Exception oEx)
			{ 
				Macros.DisplayError(oEx);
				return strFinalPath;
			}
		}

		/// <summary>
		/// Returns the text after "Product=" from the first line of "._p2_folder.inf" that starts
		/// with it and has more text after it, so "Product=Alpha" gives "Alpha". With no file, no
		/// such line or a read error, the folder path itself is returned.
		/// </summary>
		private string GetDescFromP2FolderINF(string a_strFolderPath)
		{
			string strDesc = a_strFolderPath;
			
			if (!Macros.HasValue(a_strFolderPath))
				return strDesc;

			string strFileInfo = a_strFolderPath + "\\._p2_folder.inf";
			if (File.Exists(strFileInfo))
			{
				try
				{
					StreamReader oFile = new StreamReader(strFileInfo);
					string strTitle;
					while ((strTitle = oFile.ReadLine()) != null)
					{
						int n = strTitle.IndexOf("Product=");
						if (n == 0 && strTitle.Length > 8)
						{
							if (n == strTitle.Length - 1)
							{
								break;
							}
							else
							{
								strDesc = strTitle.Substring(n + 8);
								break;
							}
						}
					}
					oFile.Close();
				}
				catch(Exception)
				{
				}
			}

			return strDesc;
		}

		/// <summary>
		/// True only for at least two .q1v files or at least two .q2v files; one of each gives
		/// false.
		/// </summary>
		private bool IsLegacyProductFolder(string a_strFolderPath)
		{
			DirectoryInfo diInfo = new DirectoryInfo(a_strFolderPath);

			if (Directory.GetFiles(diInfo.FullName, "*.q1v").Length > 1)
				return true;
			else if (Directory.GetFiles(diInfo.FullName, "*.q2v").Length > 1)
				return true;
			else
				return false;
		}

		/// <summary>
		/// The display text depends on the type. A sync folder "C:\Sync\Client\Job1" shows "Client
		/// (Job1)" with two spaces, an Aurora folder shows "Client - Job1", and any other type
		/// shows "Job1".
		/// </summary>
		private string GetFolderDescription(string strFolderPath, FMFolderType eFolderType)
		{
			string strDesc, strSubject;
			DirectoryInfo oInfo;

			switch(eFolderType)
			{
				case FMFolderType.DaVinciSyncFolder:
					oInfo = new DirectoryInfo(strFolderPath);
					strSubject = oInfo.Parent.Name;
					strDesc = oInfo.Name;
					return strSubject + "  (" + strDesc + ")";
				case FMFolderType.Aurora:
					oInfo = new DirectoryInfo(strFolderPath);
					return oInfo.Parent.Name + " - " + oInfo.Name;
				default:
					return new DirectoryInfo(strFolderPath).Name;
			}
		}

		#endregion Utility Routines

		#region Drive Checking

		public void StopAddRemoveableDrives()
		{
			this.m_bCancel = true;
		}

		/// <summary>
		/// Each call starts a new STA thread; the node changes it makes are passed to the UI thread
		/// through Invoke.
		/// </summary>
		private void BeginAddRemoveableDrives()
		{
			this.m_oDriveEnumerator = new Thread(new ThreadStart(this.AddRemoveableDrives));
			this.m_oDriveEnumerator.SetApartmentState(ApartmentState.STA);
			this.m_oDriveEnumerator.Name = "Enumerate Removeable Drives";
			this.m_oDriveEnumerator.Start();
		}

		/// <summary>
		/// Runs on the worker thread from BeginAddRemoveableDrives, or on the UI thread when a
		/// device event invokes it, where the inner Invoke runs its delegate directly.
		/// </summary>
		private void AddRemoveableDrives()
		{
			// if drive has autoplay or autorun, it will automatically be added to tree
			// when it is plugged in.
			DriveInfo[] oDrives = DriveInfo.GetDrives();
			foreach(DriveInfo oDrive in oDrives)
				this.AddRemovableDrive(oDrive);
		}

		/// <summary>
		/// Drives that are not ready are skipped. Fixed drives only have their volume information
		/// read here, since their nodes come from AddRootNodeFileSystem's drive branch. Every other
		/// ready drive type gets a root node, for example "E:  Label" for path "E:\", unless that
		/// letter already has a node.
		/// </summary>
		private void AddRemovableDrive(DriveInfo Drive)
		{
			if (Drive.IsReady == false)
			{
				return;	// This one is not ready
			}

			try
			{
				StringBuilder sbVolName = new StringBuilder(262);
				StringBuilder sbFileSystemName = new StringBuilder(262);

				if (Drive.DriveType == DriveType.Fixed)
				{
					if ((Drive.DriveFormat == "NTFS" || Drive.DriveFormat == "ReFS" || Drive.DriveFormat == "FAT" || Drive.DriveFormat == "FAT32") && 
						Drive.DriveType != DriveType.CDRom)
					{
						NativeMethods.GetVolumeInformation(
							Path.GetPathRoot(Drive.Name), sbVolName, 261, 
							IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, 
							sbFileSystemName, 261);
					}
				}
				else
				{
					NativeMethods.GetVolumeInformation(
						Path.GetPathRoot(Drive.Name), sbVolName, 261,
						IntPtr.Zero, IntPtr.Zero, IntPtr.Zero,
						sbFileSystemName, 261);

					string strVolName = sbVolName.ToString();
					// Tree changes run on the UI thread. The display text is not "Drive", so
					// AddRootNodeFileSystem takes its single-folder path with type Drive and
					// images 0 and 1.
					this.Invoke((MethodInvoker)delegate
					{
						if (this.FindDriveNode(Drive.Name.Substring(0, 2)) == null)
							this.AddRootNodeFileSystem(Drive.Name, Drive.Name.Substring(0, 2) + "  " + strVolName, FMFolderType.Drive, 0, 1, false, false);
					});
				}
			}
			catch(Exception oEx)
			{
				Macros.DisplayError(oEx);
				return;
			}
		}

		#endregion Drive Checking

		#region Event Handlers

		/// <summary>
		/// Starts device detection when the control loads.
		/// </summary>
		private void FolderTree_Load(object sender, System.EventArgs e)
		{
			this.m_oDriveDetector.DetectDevices();
		}

		/// <summary>
		/// Loads children on demand only when the sole child is the placeholder; nodes already
		/// listed expand without reading the disk.
		/// </summary>
		private void treeFolders_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if (e.Node != null)
			{
				if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text == "- waiting -")
				{
					this.VerifySubfoldersLoaded((FolderTreeNode)e.Node);
				}
			}
		}

		private void treeFolders_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.RaiseAfterFolderSelectedEvent((FolderTreeNode)e.Node);
		}

		/// <summary>
		/// Arrival and removal both re-run the add pass on the UI thread, which adds drives missing
		/// from the tree and removes none.
		/// </summary>
		private void m_oDriveDetector_DeviceRemoved(object sender, DriveDetectorEventArgs e)
		{
            this.Invoke(new ThreadStart(this.AddRemoveableDrives));
		}

		private void m_oDriveDetector_DeviceArrived(object sender, DriveDetectorEventArgs e)
		{
			this.Invoke(new ThreadStart(this.AddRemoveableDrives));
		}

		/// <summary>
		/// A null Label means the edit ended with no new text, so the edit is cancelled; otherwise
		/// the node is refreshed from disk.
		/// </summary>
		private void treeFolders_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			if (e.Label == null)
			{
				e.CancelEdit = true;
				return;
			}

			this.RefreshFolder((FolderTreeNode)e.Node);
		}

		/// <summary>
		/// Category roots and sync folders cannot be renamed in place, and drive nodes cannot while
		/// removable drives are shown; other types, such as RootAurora, stay editable.
		/// </summary>
		private void treeFolders_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			FolderTreeNode oNode = (FolderTreeNode)e.Node;

			if (this.m_bShowRemovableDrives && oNode.FolderPath != null && oNode.FolderType == FMFolderType.Drive)
				e.CancelEdit = true;
			else if (oNode.FolderType == FMFolderType.DaVinciSyncFolder)
				e.CancelEdit = true;
			else if (oNode.FolderType == FMFolderType.RootApp)
				e.CancelEdit = true;
			else if (oNode.FolderType == FMFolderType.RootPortfolio)
				e.CancelEdit = true;
			else if (oNode.FolderType == FMFolderType.RootPrivate)
				e.CancelEdit = true;
			else if (oNode.FolderType == FMFolderType.RootPublic)
				e.CancelEdit = true;
			else if (oNode.FolderType == FMFolderType.RootDeleted)
				e.CancelEdit = true;
		}

		#endregion Event Handlers

		#region Folder Tree Events

		/// <summary>
		/// Custom accessors keep handlers in the private FolderSelected delegate, which
		/// RaiseAfterFolderSelectedEvent invokes.
		/// </summary>
		[Browsable(true)]
		public event FolderSelectedHandler AfterFolderSelected
		{
			add {this.FolderSelected += value;}
			remove {this.FolderSelected -= value;}
		}
		
		/// <summary>
		/// No arguments are built when nobody listens; a null node still produces arguments, with
		/// empty fields.
		/// </summary>
		private void RaiseAfterFolderSelectedEvent(FolderTreeNode oNode)
		{			
			if (FolderSelected != null)
			{
				FolderTreeEventsArgs args = new FolderTreeEventsArgs(oNode);
				FolderSelected(this, args);
			}
		}

		#endregion Folder Tree Events

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (this.components != null) 
				{
					this.components.Dispose();
				}
				// The tree view's reference to the image list is cleared before the list is
				// disposed.
				if (this.treeFolders != null)
					this.treeFolders.ImageList = null;

				if (this.imageList1 != null)
				{
					this.imageList1.Dispose();
					this.imageList1 = null;
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FolderTree));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.treeFolders = new eldefen.WinTOTAL.Controls.alaTreeView();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// treeFolders
			// 
			this.treeFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.treeFolders.AutoRefreshTree = true;
			this.treeFolders.ImageList = this.imageList1;
			this.treeFolders.LabelEdit = true;
			this.treeFolders.Location = new System.Drawing.Point(0, 0);
			this.treeFolders.Name = "treeFolders";
			// alaTreeView draws the selected node with these brushes: they are set before a node is selected.
			this.treeFolders.BackColor = System.Drawing.SystemColors.Window;
			this.treeFolders.ForeColor = System.Drawing.SystemColors.WindowText;
			this.treeFolders.SelectedItemBackColor = System.Drawing.SystemColors.Highlight;
			this.treeFolders.SelectedItemForeColor = System.Drawing.SystemColors.HighlightText;
			this.treeFolders.SelectedItemBackColorNonFocused = System.Drawing.SystemColors.Control;
			this.treeFolders.SelectedItemForeColorNonFocused = System.Drawing.SystemColors.ControlText;
			this.treeFolders.ShowNodeToolTips = true;
			this.treeFolders.ShowPlusMinusButton = true;
			this.treeFolders.Size = new System.Drawing.Size(292, 344);
			this.treeFolders.TabIndex = 0;
			this.treeFolders.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeFolders_AfterLabelEdit);
			this.treeFolders.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeFolders_BeforeLabelEdit);
			this.treeFolders.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeFolders_BeforeExpand);
			this.treeFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeFolders_AfterSelect);
			// 
			// FolderTree
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.treeFolders});
			this.Name = "FolderTree";
			this.Size = new System.Drawing.Size(292, 344);
			this.Load += new System.EventHandler(this.FolderTree_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
