namespace eldefen.WinTOTAL.Controls
{
	public partial class FolderTree
	{
		/// <summary>
		/// The folder the tree's private root shows (ReportsFolderPrivate).
		/// </summary>
		public string RootFolderPath
		{
			get { return this.m_strPrivateReportsFolder; }
			set { this.m_strPrivateReportsFolder = value; }
		}

		/// <summary>
		/// The folder node selected in the tree, or null.
		/// </summary>
		public FolderTreeNode SelectedFolder
		{
			get { return this.treeFolders.SelectedNode as FolderTreeNode; }
		}

		/// <summary>
		/// Selects the folder with the given path, loading the folders first when the tree is still empty. Root
		/// folders are added through the message queue (LoadFolders), so a folder not in the tree yet is selected
		/// once the queued folders are in.
		/// </summary>
		public void SelectFolder(string strFolderPath)
		{
			if (this.treeFolders.Nodes.Count == 0)
				this.LoadFolders();
			if (this.SelectNodeByFileSytemPath(strFolderPath) == null && this.IsHandleCreated)
				this.BeginInvoke(new System.Action(() => this.SelectNodeByFileSytemPath(strFolderPath)));
		}
	}
}
