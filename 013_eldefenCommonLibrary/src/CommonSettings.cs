#region Using Directives

using System;
using System.IO;
using Microsoft.Win32;
using eldefen.Common;
using eldefen.Common.Library;

#endregion

namespace eldefen.Common.Library
{
	/// <summary>
	/// Basic settings.
	/// </summary>
	public partial class CommonSettings : EldefenSettings
	{
		// The fully-qualified (i.e. UNC) network node name, if we're connected to one.
		private string m_strNetworkNode;

		// The serial number of the volume on which the app resides.
		private string m_strVolumeSerial;

		// The serial number of the volume on which the Common is installed.
		private string m_strServerSerial;

		private bool m_bNetworkEnabled;

		private bool m_bNetworkConnected;

		private bool m_bNetworkMode;

		private bool m_bMachineIsServer;

		private UserContactInfo m_CurUserContactInfo;

		public partial class UserContactInfo
		{
			public bool		LoggedIn;
			public object	ContactObject;
			public Guid		ContactGUID;
			public Guid		UserGUID;
			public string   Name;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strCurrentNode">Name of current network node (PC)</param>
		public CommonSettings(string strCurrentNode) : base(null, SettingsMode.Common)
		{
			// None of the constructors reads its arguments; each passes null and
			// SettingsMode.Common to the base class and then calls Init.
			Init();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strCurrentNode">Name of current network node (PC)</param>
		/// <param name="strSettingsPath">Path to settings file (for debugging)</param>
		public CommonSettings(string strCurrentNode, string strSettingsPath) : base(null, SettingsMode.Common)
		{
			Init();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="piApp">The application</param>
		public CommonSettings(ProductInfo.Applications piApp) : base(null, SettingsMode.Common)
		{
			Init();
		}

		/// <summary>
		/// Init is empty, so the fields above are never assigned by this class.
		/// </summary>
		private void Init()
		{
		}

		public bool AutomationMode
		{
			// This getter is a constant, so no code path in this class can turn automation mode
			// on.
			get
			{
				return false;
			}
		}

		public UserContactInfo CurUserContactInfo
		{
			// The setter discards its value and the getter always returns null, so callers must be
			// able to handle a missing contact.
			get { return null; }
			set { }
		}

		public bool DevMode
		{
			get { return false; }
		}

		public string AccountId
		{
			get { return null; }
		}

		public string AccountExternalReferenceId
		{
			get { return null; }
		}

		/// <summary>
		/// NetworkEnabled, NetworkMode, NetworkConnected and MachineIsServer always return false,
		/// whatever the backing fields hold.
		/// </summary>
		public bool NetworkEnabled
		{
			get
			{
				return false;
			}
		}

		public bool NetworkMode
		{
			get { return false; }
		}

		public bool NetworkConnected
		{
			get { return false; }
		}

		/// <summary>
		/// VolumeSerial and ServerSerial always return null, so callers that compare them need a
		/// null check.
		/// </summary>
		public string VolumeSerial
		{
			get
			{
				return null;
			}
		}

		public string ServerSerial
		{
			get
			{
				return null;
			}
		}

		public bool MachineIsServer
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The other path properties return null, and their setters ignore the assigned value.
		/// </summary>
		public string PathToBinaries
		{
			get { return null; }
		}

		/// <summary>
		/// The program folder: the one set in the common settings, else the running program's.
		/// </summary>
		public string ProgramDir
		{
			get { return GetValue(COMMON_SETTINGS_NODE, "PROGRAMDIR", AppDomain.CurrentDomain.BaseDirectory); }
			set { SetValue(COMMON_SETTINGS_NODE, "PROGRAMDIR", value); }
		}

		public string LocalAppsDir
		{
			get { return null; }
			set { }
		}

		public string CommonDir
		{
			get { return null; }
			set { }
		}
	}
}
