/*
 * Carries the folder selected in a FolderTree to AfterFolderSelected handlers: the node's text,
 * path and type are copied when the arguments are built, alongside the node itself.
 */
using System;
using System.Windows.Forms;
using eldefen.Common.Library;

namespace eldefen.WinTOTAL.Controls
{
	/// <summary>
	/// Summary description for FolderTreeEventsArgs.
	/// </summary>
	public class FolderTreeEventsArgs : System.EventArgs
	{
		#region Data Members

		private string m_strFolderName;
		private string m_strFolderPath;
		private FolderTreeNode m_Node;
		private FMFolderType m_eFolderType;
		
		#endregion Data Members

		#region Constructors

		/// <summary>
		/// A null node leaves every field null or default. The setters change only these copies,
		/// never the node.
		/// </summary>
		public FolderTreeEventsArgs(FolderTreeNode oNode) : base()
		{
			if (oNode == null)
				return;

			this.m_strFolderName = oNode.Text;
			this.m_strFolderPath = oNode.FolderPath;
			this.m_eFolderType = oNode.FolderType;
			this.m_Node = oNode;
		}

		#endregion Constructors

		#region Properties

		public string FolderName
		{
			get { return this.m_strFolderName; }
			set { this.m_strFolderName = value; }
		}

		public string FolderPath
		{
			get { return this.m_strFolderPath; }
			set { this.m_strFolderPath = value; }
		}

		public FMFolderType FolderType
		{
			get { return this.m_eFolderType; }
			set { this.m_eFolderType = value; }
		}

		public FolderTreeNode Node
		{
			get { return this.m_Node; }
			set { this.m_Node = value; }
		}

		#endregion Properties		

	}
}
