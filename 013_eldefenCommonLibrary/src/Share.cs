using System.Management;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace eldefen.Common.Library
{
	/// <summary>
	/// Encapsulates a Windows network share.
	/// </summary>
	public class Share
	{
		/// <summary>
		/// Readonly fields can be set only in the constructor, so a Share never changes after
		/// creation.
		/// </summary>
		private readonly string server;
		private readonly string netName;
		private readonly string path;
		private readonly Networking.ShareType shareType;
		private readonly string remark;

		/// <summary>
		/// Parameters shadow the fields of the same names, so the fields must be reached through
		/// this.
		/// </summary>
		public Share(string server, string netName, string path, Networking.ShareType shareType, string remark) { }

		/// <summary>
		/// Gets the server this share is on
		/// </summary>
		public string Server { get { return null; } }

		/// <summary>
		/// Gets the net name (simple name) of the share
		/// </summary>
		public string NetName { get { return null; } }

		/// <summary>
		/// Gets the local path that is shared
		/// </summary>
		public string Path { get { return null; } }

		/// <summary>
		/// Gets the share type
		/// </summary>
		public Networking.ShareType ShareType { get { return Networking.ShareType.Disk; } }

		/// <summary>
		/// Gets the share's descriptive comment or remark
		/// </summary>
		public string Remark { get { return null; } }

		public bool IsFileSystem { get { return false; } }

		/// <summary>
		/// Gets a Directory object for the Path directory
		/// </summary>
		public DirectoryInfo Root { get { return null; } }

		/// <summary>
		/// Windows Forms list controls call ToString to show an item.
		/// </summary>
		public override string ToString()
		{
			return null;
		}

		/// <summary>
		/// Checks whether the specified path is the same as or a child of this share path
		/// </summary>
		/// <param name="path">The local path</param>
		public bool MatchesPath(string path)
		{
			// The path parameter hides the path field here, so the field must be reached as
			// this.path.
			return false;
		}
	}
}
