namespace ReportLibrary.Utilities
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Xml;
	using System.Xml.Schema;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Security.Principal;
	using System.Runtime.InteropServices;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Printing;

	using eldefen.Common.Library;

	/// <summary>
	/// This class handle the ability to get/set a system setting from an XML node and
	/// to load and save system settings. A tree structure is also supported.
	/// It is possible to define settings for all users and for a specific user.
	/// If a specific user settings is requested and it does not exist, the default user
	/// value will be used.
	/// It is possible to convert setting values to numbers and other types.
	/// </summary>
	public partial class SystemSetting
	{
		#region Instance Methods

		/// <summary>
		/// Constructor.
		/// </summary>
		public SystemSetting()
		{
		}

		/// <summary>
		/// This returns a string that can be used for diagnostic purposes.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "FullKey=" + m_strFullKey
				+ " AccessableToScripts=" + m_bAccessableToScripts.ToString()
				+ " UserOverridable=" + m_bUserOverridable.ToString();
		}

		public SystemSetting Parent
		{
			get
			{
				return m_Parent;
			}
			set
			{
				m_Parent = value;
			}
		}

		public string FullKey
		{
			get
			{
				return m_strFullKey;
			}
			set
			{
				m_strFullKey = value;
				m_strLocalKey = ReportLibrary.GetLocalSystemSettingKey(value);
			}
		}

		public string LocalKey
		{
			get
			{
				return m_strLocalKey;
			}
		}

		public bool AccessableToScripts
		{
			get
			{
				return m_bAccessableToScripts;
			}
			set
			{
				m_bAccessableToScripts = value;
			}
		}

		public bool UserOverridable
		{
			get
			{
				return m_bUserOverridable;
			}
			set
			{
				m_bUserOverridable = value;
			}
		}

		public Dictionary<string, string> ValuesByUserID
		{
			get
			{
				return m_dcValuesByUserID;
			}
			set
			{
				m_dcValuesByUserID = value;
			}
		}

		public Dictionary<string, SystemSetting> SubSystemSettingsByLocalKey
		{
			get
			{
				return m_dcSubSystemSettingsByLocalKey;
			}
			set
			{
				m_dcSubSystemSettingsByLocalKey = value;
			}
		}

		public string GetValue(string a_strUserID, bool a_bUserDefaultIfUsersNotPresent)
		{
			string strReturnValue = null;

			// Values are looked up by the exact user ID. The default-user entry is only consulted
			// when this user has no entry at all. An entry that exists but holds null is returned
			// as null and does not fall back.
			if (!m_dcValuesByUserID.TryGetValue(a_strUserID, out strReturnValue))
			{
				if (a_bUserDefaultIfUsersNotPresent)
				{
					m_dcValuesByUserID.TryGetValue(ReportLibrary.DEFAULT_USER_KEY, out strReturnValue);
				}
			}

			return strReturnValue;
		}


		public void SetValue(string a_strUserID, string a_strValue)
		{
			lock (m_dcValuesByUserID)
			{
				m_dcValuesByUserID[a_strUserID] = a_strValue;
			}
		}

		/// <summary>
		/// This converts a hex string into a Color value. If the hex string is
		/// not valid and a Color value cannot be obtained, the specified default
		/// value will be returned.
		/// </summary>
		/// <param name="a_strFullKey"></param>
		/// <param name="a_strUserID"></param>
		/// <param name="a_DefaultValue"></param>
		/// <returns></returns>
		public static Color GetSystemSettingValueAsColor(string a_strFullKey,
			string a_strUserID, Color a_DefaultValue)
		{
			Color objColor = a_DefaultValue;

			// TryParseHexColor writes to objColor, so the default is reassigned explicitly when
			// the parse fails.
			if (!ColorSupport.TryParseHexColor(GetSystemSettingValue(a_strFullKey, a_strUserID, true, null), out objColor))
			{
				objColor = a_DefaultValue;
			}

			return objColor;
		}

		/// <summary>
		/// This converts the specified font setting that defines the font's name,
		/// its size and its style in a XML file into a Font object for use
		/// by controls that uses it.
		/// If no font name is set, a_DefaultValue is used as the font name.
		/// If the conversion does not succeed the default font is returned.
		/// </summary>
		/// <param name="a_strFullKey"></param>
		/// <param name="a_strUserID"></param>
		/// <param name="a_DefaultValue"></param>
		/// <returns></returns>
		public static Font GetSystemSettingValueAsFont(string a_strFullKey, string a_strUserID,
			string a_DefaultValue)
		{
			Font objFont = ReportLibrary.DEFAULT_FONT;

			try
			{
				string strFontName = GetSystemSettingValue(a_strFullKey + "/" + ReportLibrary.FONT_NAME_SYSTEM_SETTING_KEY, a_strUserID, true, null);

				// a_DefaultValue is a font name, not a Font. It only replaces a missing name; the
				// size and style still come from the settings.
				if (strFontName == null)
				{
					strFontName = a_DefaultValue;
				}

				// If the size is missing or unparsable, TryParse leaves it at 0. The Font
				// constructor then throws, and the catch keeps DEFAULT_FONT.
				float fltFontSize;
				float.TryParse(GetSystemSettingValue(a_strFullKey + "/" + ReportLibrary.FONT_SIZE_SYSTEM_SETTING_KEY, a_strUserID, true, null)
					, out fltFontSize);

				// A missing or unknown style leaves objFontStyle at its zero value.
				FontStyle objFontStyle;
				Enum.TryParse<FontStyle>(GetSystemSettingValue(a_strFullKey + "/" + ReportLibrary.FONT_STYLE_SYSTEM_SETTING_KEY, a_strUserID, true, null)
					, out objFontStyle);

				objFont = new Font(strFontName, fltFontSize, objFontStyle);
			}
			catch (Exception objException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), true, objException);
			}

			return objFont;
		}

		public static DateTime GetSystemSettingValueAsDateTime(string a_strFullKey, string a_strUserID)
		{
			// A missing or unparsable value returns DateTime's default value, not an error.
			// Callers cannot tell a stored minimum date from a failure.
			DateTime DateTime = new DateTime();

			try
			{
				DateTime = DateTime.Parse(GetSystemSettingValue(a_strFullKey, a_strUserID, true, null));
			}
			catch (Exception)
			{
			}

			return DateTime;
		}

		public static Guid GetSystemSettingValueAsGuid(string a_strFullKey, string a_strUserID)
		{
			// A missing or malformed value returns the all-zero Guid.
			Guid Guid = new Guid();

			try
			{
				Guid = new Guid(GetSystemSettingValue(a_strFullKey, a_strUserID, true, null));
			}
			catch (Exception)
			{
			}

			return Guid;
		}

		public static Int64 GetSystemSettingValueAsInt64(string a_strFullKey,
			string a_strUserID, Int64 a_DefaultValue)
		{
			Int64 nReturnValue = a_DefaultValue;

			try
			{
				if (!Int64.TryParse(GetSystemSettingValue(a_strFullKey, a_strUserID, true, null), out nReturnValue))
				{
					nReturnValue = a_DefaultValue;
				}
			}
			catch (Exception)
			{
			}

			return nReturnValue;
		}

		public static int GetSystemSettingValueAsInt32(string a_strFullKey,
			string a_strUserID, int a_DefaultValue)
		{
			int nReturnValue = a_DefaultValue;

			try
			{
				if (!int.TryParse(GetSystemSettingValue(a_strFullKey, a_strUserID, true, null), out nReturnValue))
				{
					nReturnValue = a_DefaultValue;
				}
			}
			catch (Exception)
			{
			}

			return nReturnValue;
		}

		public static double GetSystemSettingValueAsDouble(string a_strFullKey,
			string a_strUserID, double a_DefaultValue)
		{
			double dblReturnValue = a_DefaultValue;

			try
			{
				if (!double.TryParse(GetSystemSettingValue(a_strFullKey, a_strUserID, true, null), out dblReturnValue))
				{
					dblReturnValue = a_DefaultValue;
				}
			}
			catch (Exception)
			{
			}

			return dblReturnValue;
		}

		public static bool GetSystemSettingValueAsBoolean(string a_strFullKey,
			string a_strUserID, bool a_DefaultValue)
		{
			bool bReturnValue = a_DefaultValue;

			try
			{
				string strValue = GetSystemSettingValue(a_strFullKey, a_strUserID, true, null);
				Int32 l_nValue;

				// An integer is tried first, so "0" reads as false and any other integer, such as
				// "2" or "-1", reads as true. Otherwise "true" or "false" are accepted, and
				// anything else gives the default.
				if (Int32.TryParse(strValue, out l_nValue))
				{
					bReturnValue = (l_nValue == 0 ? false : true);
				}
				else if (!bool.TryParse(strValue, out bReturnValue))
				{
					bReturnValue = a_DefaultValue;
				}
			}
			catch (Exception)
			{
			}

			return bReturnValue;
		}

		/// <summary>
		/// This method returns the system setting value for the current
		/// authenticated user.
		/// </summary>
		/// <param name="a_strFullKey"></param>
		/// <returns></returns>
		public static string GetSystemSettingValue(string a_strFullKey)
		{
			return GetSystemSettingValue(a_strFullKey, ReportLibrary.GetUserID(), true, null);
		}

		/// <summary>
		/// This method returns the system setting value for the current
		/// authenticated user.
		/// This method return the specified default value if the value is null.
		/// </summary>
		/// <param name="a_strFullKey"></param>
		/// <param name="a_strDefaultIfNull"></param>
		/// <returns></returns>
		public static string GetSystemSettingValue(string a_strFullKey, string a_strDefaultIfNull)
		{
			return GetSystemSettingValue(a_strFullKey, ReportLibrary.GetUserID(), true, a_strDefaultIfNull);
		}

		/// <summary>
		/// This method returns the system setting value for the specifed
		/// user ID. This method returns the specified default value if the
		/// value is null.
		/// </summary>
		/// <param name="a_strFullKey"></param>
		/// <param name="a_strUserID"></param>
		/// <param name="a_bUserDefaultIfUsersNotPresent"></param>
		/// <param name="a_strDefaultIfNull"></param>
		/// <returns></returns>
		public static string GetSystemSettingValue(string a_strFullKey, string a_strUserID, bool a_bUserDefaultIfUsersNotPresent, string a_strDefaultIfNull)
		{
			string strReturnValue = null;

			SystemSetting objSystemSetting = GetSystemSetting(a_strFullKey);

			if (objSystemSetting != null)
			{
				strReturnValue = objSystemSetting.GetValue(a_strUserID, a_bUserDefaultIfUsersNotPresent);
			}

			// A null result from either a missing node or a missing value becomes
			// a_strDefaultIfNull. An empty string is not null, so it is returned as is.
			return (strReturnValue == null ? a_strDefaultIfNull : strReturnValue);
		}

		/// <summary>
		/// This returns the specified system setting object for the specified
		/// full key.
		/// </summary>
		/// <param name="a_strFullKey"></param>
		/// <returns></returns>
		public static SystemSetting GetSystemSetting(string a_strFullKey)
		{
			SystemSetting objSystemSetting = null;

			try
			{
				lock (SystemSettingsByFullKey)
				{
					if (!SystemSettingsByFullKey.TryGetValue(a_strFullKey, out objSystemSetting))
					{
						// A lookup for an unknown key creates and caches every missing node on the
						// path. A read therefore grows the tree, and GetSystemSetting never
						// returns null unless an exception was handled.
						objSystemSetting = CreateSystemSettingTree(a_strFullKey);
					}
				}
			}
			catch (Exception objException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), true, objException);
			}

			return objSystemSetting;
		}

		/// <summary>
		/// Given a full setting key, this method ensures that all heads of the branches
		/// in the tree are populated in the system settings hash tables.
		/// </summary>
		/// <param name="a_strFullKey"></param>
		/// <returns></returns>
		private static SystemSetting CreateSystemSettingTree(string a_strFullKey)
		{
			SystemSetting objSystemSetting = null;

			try
			{
				string[] arrsKeys = a_strFullKey.Split(ReportLibrary.FULL_SYSTEM_SETTING_KEY_DELIMINATOR);

				objSystemSetting = new SystemSetting();

				// Create the key token as we traverse through the hierarchy.
				string strSubFullKey = "";
				// The placeholder holds the delimiter alone as its key. It is only returned when
				// the key has no tokens after the first split element.
				objSystemSetting.FullKey = ReportLibrary.FULL_SYSTEM_SETTING_KEY_DELIMINATOR.ToString();

				string strLocalKey;

				// Index 0 is skipped because a full key starts with the delimiter, so Split yields
				// an empty first token. For example, a key "/A/B" splits to "", "A", "B", and the
				// loop visits "A" then "B".
				for (int nSubNdx = 1; nSubNdx < arrsKeys.Length; nSubNdx++)
				{
					strLocalKey = arrsKeys[nSubNdx];

					strSubFullKey += (ReportLibrary.FULL_SYSTEM_SETTING_KEY_DELIMINATOR + strLocalKey);

					// The first token is the head of the branch. It is looked up or created under
					// the cache lock and becomes the starting parent for the rest of the walk.
					if (nSubNdx == 1)
					{
						lock (SystemSettingsByFullKey)
						{
							if (!SystemSettingsByFullKey.TryGetValue(strSubFullKey, out objSystemSetting))
							{
								objSystemSetting = new SystemSetting();
								objSystemSetting.FullKey = strSubFullKey;
								SystemSettingsByFullKey[objSystemSetting.FullKey] = objSystemSetting;
							}
						}
					}
					else
					{
						SystemSetting objSubSystemSetting;

						// Deeper levels are looked up and inserted without their own lock. Thread
						// safety here rests on the caller, GetSystemSetting, which already holds
						// the SystemSettingsByFullKey lock around this call.
						if (!SystemSettingsByFullKey.TryGetValue(strSubFullKey, out objSubSystemSetting))
						{
							objSubSystemSetting = new SystemSetting();
							objSubSystemSetting.FullKey = strSubFullKey;
							SystemSettingsByFullKey[objSubSystemSetting.FullKey] = objSubSystemSetting;
						}
						// Make sure its parent knows of its existence.
						objSystemSetting.AddSubSystemSetting(objSubSystemSetting);

						objSystemSetting = objSubSystemSetting;
					}
				}
			}
			catch (Exception objException)
			{
				throw new ApplicationException((MethodInfo.GetCurrentMethod().Name + "... (" +
					a_strFullKey + "); Error = " + objException.Message));
			}

			// For a key with at least one token, this returns the deepest node. For a key with no
			// delimiter, the loop never runs and the detached placeholder created above is
			// returned. That node is not cached.
			return objSystemSetting;
		}

		public static bool SetSystemSetting(string a_strFullKey, string a_strUserID,
			string a_strValue, bool a_bCreateAsNeeded, bool a_bAccessableToScripts,
			bool a_bUserOverridable)
		{
			bool bSuccess = false;

			try
			{
				// GetSystemSetting creates a missing key, so an unknown key is only looked up when it
				// may be created.
				SystemSetting objSystemSetting = (a_bCreateAsNeeded || SystemSettingsByFullKey.ContainsKey(a_strFullKey)) ?
					GetSystemSetting(a_strFullKey) : null;

				if (objSystemSetting != null)
				{
					objSystemSetting.AccessableToScripts = a_bAccessableToScripts;
					objSystemSetting.UserOverridable = a_bUserOverridable;

					objSystemSetting.SetValue(a_strUserID, a_strValue);
					bSuccess = true;
				}
				else if (a_bCreateAsNeeded)
				{
					// This branch only runs if GetSystemSetting returned null, which happens after
					// it handled an exception. The node is then cached by its full key without a
					// parent.
					objSystemSetting = new SystemSetting();

					objSystemSetting.FullKey = a_strFullKey;
					objSystemSetting.AccessableToScripts = a_bAccessableToScripts;
					objSystemSetting.UserOverridable = a_bUserOverridable;

					objSystemSetting.SetValue(a_strUserID, a_strValue);

					bSuccess = AddSystemSetting(objSystemSetting);

					// Tell the world that the system setting has changed.
					ReportLibrary.PublishMessage(ReportLibrary.m_allClients, "SSchng");
				}
			}
			catch (Exception objException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), true, objException);

				bSuccess = false;
			}

			return bSuccess;
		}

		/// <summary>
		/// This method adds the specified system setting to the cached system
		/// settings without adding its parents or children.
		/// </summary>
		/// <param name="a_SystemSetting"></param>
		/// <returns></returns>
		public static bool AddSystemSetting(SystemSetting a_SystemSetting)
		{
			return AddSystemSetting(a_SystemSetting, false, false);
		}

		/// <summary>
		/// This method adds the specified system setting to the cached system
		/// settings and, as requested, its parents and its children.
		/// </summary>
		/// <param name="a_SystemSetting"></param>
		/// <param name="a_bAddParentsAsNeeded"></param>
		/// <param name="a_bAddChildrenAsNeeded"></param>
		/// <returns></returns>
		private static bool AddSystemSetting(SystemSetting a_SystemSetting, bool a_bAddParentsAsNeeded, bool a_bAddChildrenAsNeeded)
		{
			bool bSuccess = false;

			try
			{
				if (a_SystemSetting == null)
				{
					throw new ApplicationException("Cannot add a null system settings node...");
				}
				else
				{
					// Setting by key replaces any cached node with the same full key. Nodes that
					// the replaced node linked to are not updated.
					SystemSettingsByFullKey[a_SystemSetting.FullKey] = a_SystemSetting;

					if (a_SystemSetting.Parent != null)
					{
						if (a_bAddParentsAsNeeded)
						{
							// Parents are added first, and only upward, which stops the recursion
							// from walking back down. The node is then attached to its parent even
							// when parents are not added.
							AddSystemSetting(a_SystemSetting.Parent, true, false);
						}

						a_SystemSetting.Parent.AddSubSystemSetting(a_SystemSetting);
					}

					if (a_bAddChildrenAsNeeded)
					{
						// A copy is walked: adding a child sets it again in this dictionary.
						foreach (KeyValuePair<string, SystemSetting> kvp in new List<KeyValuePair<string, SystemSetting>>(a_SystemSetting.SubSystemSettingsByLocalKey))
						{
							// Children are added downward only, so each subtree is visited once.
							AddSystemSetting(kvp.Value, false, true);
						}
					}

					bSuccess = true;
				}
			}
			catch (Exception objException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), true, objException);
			}

			return bSuccess;
		}

		/// <summary>
		/// This method clears the cached system settings.
		/// </summary>
		public static void ClearSystemSettings()
		{
			if (SystemSettingsByFullKey != null)
			{
				lock (SystemSettingsByFullKey)
				{
					SystemSettingsByFullKey.Clear();
				}
			}
		}

		/// <summary>
		/// This method removes the specified system setting from the cached system
		/// settings and from its parent, and clears its children.
		/// </summary>
		/// <param name="a_SystemSetting"></param>
		/// <returns></returns>
		public static bool RemoveSystemSetting(SystemSetting a_SystemSetting)
		{
			return RemoveSystemSetting(a_SystemSetting, true);
		}

		/// <summary>
		/// This method removes the specified system setting from the cached system
		/// settings and clears its children. It is removed from its parent as
		/// requested.
		/// </summary>
		/// <param name="a_SystemSetting"></param>
		/// <param name="a_bRemoveChildrenFromParent"></param>
		/// <returns></returns>
		private static bool RemoveSystemSetting(SystemSetting a_SystemSetting, bool a_bRemoveChildrenFromParent)
		{
			bool bSuccess = false;

			if (a_SystemSetting == null)
			{
				return bSuccess;
			}

			// Children are only unlinked from this node, not removed from the full-key cache, so
			// they can still be found by key.
			SystemSettingsByFullKey.Remove(a_SystemSetting.FullKey);

			if (a_SystemSetting.Parent != null)
			{
				if (a_bRemoveChildrenFromParent)
				{
					a_SystemSetting.Parent.RemoveSubSystemSetting(a_SystemSetting);
				}
			}

			// This check is always true, because the method already returned on null.
			if (a_SystemSetting != null)
			{
				a_SystemSetting.SubSystemSettingsByLocalKey.Clear();
				bSuccess = true;
			}

			return bSuccess;
		}

		public static bool Save(string a_strFilename)
		{
			bool bSuccess = false;

			try
			{
				if (a_strFilename != null && a_strFilename.Length > 0)
				{
					XmlDocument XmlDocument = Save();

					if (XmlDocument != null)
					{
						lock (XmlDocument)
						{
							XmlDocument.Save(a_strFilename);
							bSuccess = true;
						}

						// Tell the world that the system settings have changed.
						ReportLibrary.PublishMessage(ReportLibrary.m_allClients, "SSchng");
					}
				}
			}
			catch (Exception objException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), true, objException);
			}

			return bSuccess;
		}

		public static ArrayList GetRootSystemSettings()
		{
			ArrayList arrRootNodes = new ArrayList();

			lock (SystemSettingsByFullKey)
			{
				foreach (KeyValuePair<string, SystemSetting> kvp in SystemSettingsByFullKey)
				{
					// A root here is any cached node without a parent. That includes first-level
					// branch heads, and any node whose parent link was cleared.
					if (kvp.Value.Parent == null)
					{
						arrRootNodes.Add(kvp.Value);
					}
				}
			}

			return arrRootNodes;
		}

		public static XmlDocument Save()
		{
			XmlDocument XmlDocument = null;

			try
			{
				ArrayList arrRootNodes = GetRootSystemSettings();

				XmlDocument = new XmlDocument();
				lock (XmlDocument)
				{
					// Load finds settings through the root element's name, so the document must
					// keep this element name for a saved file to load again.
					XmlDocument.AppendChild(XmlDocument.CreateComment(("Root system settings node cannot have a custom name and the saving method" +
						" cannot be overridden as it would cause the code not to find the root...")));

					XmlNode XmlNode = XmlDocument.AppendChild(XmlDocument.CreateElement(ReportLibrary.ROOT_SYSTEM_SETTING_KEY));

					// The root element also holds a full-key element. Load passes it to
					// FromXmlNode, which rejects it because its name is not the setting node name,
					// and that rejection is reported.
					XmlNode.AppendChild(XmlDocument.CreateElement(ReportLibrary.FULL_SYSTEM_SETTING_KEY_NODE_NAME)).InnerXml =
						ReportLibrary.ROOT_SYSTEM_SETTING_KEY;

					foreach (SystemSetting objRootSystemSetting in arrRootNodes)
					{
						if (objRootSystemSetting != null)
						{
							XmlNode.AppendChild(objRootSystemSetting.ToXmlNode(XmlDocument));
						}
					}
				}
			}
			catch (Exception objException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), true, objException, "Failed to save system settings!");
			}

			return XmlDocument;
		}

		/// <summary>
		/// This method opens up a file and populates the system settings from its contents.
		/// </summary>
		/// <param name="a_strFilename"></param>
		/// <returns></returns>
		public static bool Load(string a_strFilename)
		{
			bool bSuccess = false;

			try
			{
				if (File.Exists(a_strFilename))
				{
					XmlDocument XmlDocument = new XmlDocument();
					// With a null resolver, external entities and DTDs referenced by the file are
					// not fetched while it loads.
					XmlDocument.XmlResolver = null;

					lock (XmlDocument)
					{
						XmlDocument.Load(a_strFilename);

						if (Load(XmlDocument))
						{
							bSuccess = true;
						}
					}
				}
				else
				{
					ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(),
						new ApplicationException("System settings XML file does not exist!"),
						"System settings XML file does not exist!", a_strFilename);
				}
			}
			catch (XmlException objXmlException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), true, objXmlException,
					"System settings XML file is formatted incorrectly...");
			}
			catch (Exception objException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), true, objException,
					"System settings XML file does not exist...");
			}

			return bSuccess;
		}

		/// <summary>
		/// This method takes a root node XmlDocument object and populates
		/// itself with the root and all subordinate child nodes.
		/// </summary>
		/// <param name="a_XmlDocument"></param>
		/// <returns></returns>
		public static bool Load(XmlDocument a_XmlDocument)
		{
			bool bSuccess = false;

			try
			{
				if (a_XmlDocument != null)
				{
					lock (a_XmlDocument)
					{
						XmlNode xmlRootNode = a_XmlDocument.SelectSingleNode(("/" + ReportLibrary.ROOT_SYSTEM_SETTING_KEY));

						if (xmlRootNode != null)
						{
							// Each child of the root is rebuilt with its whole subtree, then
							// registered together with its parents and children.
							for (int i = 0; i < xmlRootNode.ChildNodes.Count; i++)
							{
								AddSystemSetting(FromXmlNode(xmlRootNode.ChildNodes[i]), true, true);
							}

							bSuccess = true;
						}
					}
				}
				else
				{
					// A null document is passed on so that AddSystemSetting raises and reports its
					// null-node exception. No settings are changed.
					AddSystemSetting(null);
				}
			}
			catch (Exception objException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(),
					objException, "Failed to populate system settings from XML file!");
			}

			return bSuccess;
		}

		/// <summary>
		/// This method converts this node to an XML node that can be stored in a XML file.
		/// </summary>
		/// <param name="a_XmlDocument"></param>
		/// <returns></returns>
		public XmlNode ToXmlNode(XmlDocument a_XmlDocument)
		{
			XmlNode xmlNode = null;

			if (a_XmlDocument != null)
			{
				lock (a_XmlDocument)
				{
					xmlNode = a_XmlDocument.CreateElement(ReportLibrary.SYSTEM_SETTING_NODE_NAME);

					xmlNode.AppendChild(a_XmlDocument.CreateElement(ReportLibrary.FULL_SYSTEM_SETTING_KEY_NODE_NAME)).InnerXml
						= FullKey;

					xmlNode.AppendChild(a_XmlDocument.CreateElement(ReportLibrary.ACCESSABLE_TO_SCRIPTS_NODE_NAME)).InnerXml
						= XmlConvert.ToString(AccessableToScripts);

					xmlNode.AppendChild(a_XmlDocument.CreateElement(ReportLibrary.USER_OVERRIDABLE_NODE_NAME)).InnerXml
						= XmlConvert.ToString(UserOverridable);

					if (ValuesByUserID != null)
					{
						lock (ValuesByUserID)
						{
							XmlNode xmlValuesNode;

							foreach (KeyValuePair<string, string> kvp in ValuesByUserID)
							{
								// Null or empty values are not written. After a save and reload,
								// such a user has no entry, so reads fall back to the default
								// user.
								if (kvp.Value != null && kvp.Value.Length > 0)
								{
									xmlValuesNode = xmlNode.AppendChild(a_XmlDocument.CreateElement(ReportLibrary.VALUES_NODE_NAME));

									((XmlElement)xmlValuesNode).SetAttribute(ReportLibrary.USER_ID_ATTRIBUTE_NAME, kvp.Key);

									xmlValuesNode.InnerText = kvp.Value;
								}
							}
						}
					}

					// This is the actual state of our tree. We must check
					// all children to determine this fields state.
					XmlNode xmlChildNodesNode = xmlNode.AppendChild(
						a_XmlDocument.CreateElement(ReportLibrary.CHILD_NODES_NODE_NAME));

					// Get lowest level child nodes and build the tree from there.
					if (SubSystemSettingsByLocalKey != null)
					{
						lock (SubSystemSettingsByLocalKey)
						{
							foreach (KeyValuePair<string, SystemSetting> kvp in SubSystemSettingsByLocalKey)
							{
								xmlChildNodesNode.AppendChild(kvp.Value.ToXmlNode(a_XmlDocument));
							}
						}
					}
				}
			}

			return xmlNode;
		}

		/// <summary>
		/// This method takes a XML node from an XML file and converts it to
		/// a system setting node in order to populate the tree. This is a recursive
		/// method that will add all child nodes.
		/// </summary>
		/// <param name="a_XmlNode"></param>
		/// <returns></returns>
		public static SystemSetting FromXmlNode(XmlNode a_XmlNode)
		{
			SystemSetting objSystemSetting = null;

			try
			{
				if (a_XmlNode != null)
				{
					lock (a_XmlNode)
					{
						if (a_XmlNode.Name.Equals(ReportLibrary.SYSTEM_SETTING_NODE_NAME)
							&& (a_XmlNode.ChildNodes.Count >= 2))
						{
							XmlNode xmlNode;

							objSystemSetting = new SystemSetting();

							// Attach children.
							xmlNode = a_XmlNode.SelectSingleNode(ReportLibrary.FULL_SYSTEM_SETTING_KEY_NODE_NAME);

							if (xmlNode != null)
							{
								// Assigning FullKey also recomputes LocalKey, which
								// AddSubSystemSetting later uses as the key in the parent's
								// dictionary.
								objSystemSetting.FullKey = xmlNode.InnerXml;
							}

							xmlNode = a_XmlNode.SelectSingleNode(ReportLibrary.ACCESSABLE_TO_SCRIPTS_NODE_NAME);

							if (xmlNode != null)
							{
								objSystemSetting.AccessableToScripts = XmlConvert.ToBoolean(xmlNode.InnerText);
							}

							xmlNode = a_XmlNode.SelectSingleNode(ReportLibrary.USER_OVERRIDABLE_NODE_NAME);

							if (xmlNode != null)
							{
								objSystemSetting.UserOverridable = XmlConvert.ToBoolean(xmlNode.InnerText);
							}

							XmlNodeList xmlValueNodes
								= a_XmlNode.SelectNodes(("./" + ReportLibrary.VALUES_NODE_NAME));

							lock (objSystemSetting.ValuesByUserID)
							{
								foreach (XmlNode xmlValueNode in xmlValueNodes)
								{
									// The user ID is read from the first attribute by position, so
									// the user ID attribute must stay first on each values
									// element.
									objSystemSetting.ValuesByUserID[xmlValueNode.Attributes[0].Value] = xmlValueNode.InnerText;
								}
							}

							// This is the actual state of our tree. We must check
							// all children to determine this fields state.
							xmlNode = a_XmlNode.SelectSingleNode(ReportLibrary.CHILD_NODES_NODE_NAME);

							if (xmlNode != null)
							{
								for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
								{
									// A child that fails to convert comes back as null, and
									// AddSubSystemSetting ignores it. The rest of the subtree
									// still loads.
									objSystemSetting.AddSubSystemSetting(SystemSetting.FromXmlNode(xmlNode.ChildNodes[i]));
								}
							}
						}
						else
						{
							ApplicationException objAppException =
								new ApplicationException("Root XML node cannot be null...");

							ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), objAppException, objAppException.Message,
								"XmlNode.Count=" + a_XmlNode.ChildNodes.Count
							);
						}
					}
				}
				else
				{
					ApplicationException objAppException =
						new ApplicationException("Root XML node cannot be null...");

					ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), objAppException, objAppException.Message);
				}
			}
			catch (Exception objException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), objException,
					"Failed to convert a XML node to a tree node!");
			}

			return objSystemSetting;
		}

		/// <summary>
		/// This method takes a system setting node and adds it to this node. If
		/// the system setting node is null then the method silently returns false.
		/// The system setting node is also added to a hash table.
		/// </summary>
		/// <param name="a_SystemSetting"></param>
		/// <returns></returns>
		public bool AddSubSystemSetting(SystemSetting a_SystemSetting)
		{
			bool bSuccess = false;

			if (a_SystemSetting != null)
			{
				lock (m_dcSubSystemSettingsByLocalKey)
				{
					// Children are keyed by local key, so a second child with the same local key
					// replaces the first. The replaced child's Parent is left unchanged.
					m_dcSubSystemSettingsByLocalKey[a_SystemSetting.LocalKey] = a_SystemSetting;
					a_SystemSetting.Parent = this;
				}

				bSuccess = true;
			}

			return bSuccess;
		}

		/// <summary>
		/// This method takes a system setting node and removes it from this node. If
		/// the system setting node is null then the method silently returns false.
		/// The system setting node is also removed from a hash table.
		/// </summary>
		/// <param name="a_SystemSetting"></param>
		/// <returns></returns>
		public bool RemoveSubSystemSetting(SystemSetting a_SystemSetting)
		{
			bool bSuccess = false;

			if (a_SystemSetting != null)
			{
				lock (m_dcSubSystemSettingsByLocalKey)
				{
					m_dcSubSystemSettingsByLocalKey.Remove(a_SystemSetting.LocalKey);
					a_SystemSetting.Parent = null;
				}

				bSuccess = true;
			}

			return bSuccess;
		}

		#endregion // Instance Methods

		#region Instance Fields

		// The full key of this system setting.
		private string m_strFullKey;

		// True if this system setting can be read by client and server-side
		// methods. Client script can only read system settings whether
		// this flag is true.
		private bool m_bAccessableToScripts;

		// True if this system setting can be overridden by a user. Otherwise
		// it uses the root system setting that everyone uses.
		private bool m_bUserOverridable;

		// This key is the user ID but the
		// root setting may have all users defined in the settings storage.
		private Dictionary<string, string> m_dcValuesByUserID = new Dictionary<string, string>();

		// The child system settings by their local key.
		private Dictionary<string, SystemSetting> m_dcSubSystemSettingsByLocalKey = new Dictionary<string, SystemSetting>();

		// May be null if none are specified.
		private SystemSetting m_Parent;

		// This is the last key token.
		private string m_strLocalKey;

		#endregion // Instance Fields

		#region Static Methods

		#endregion // Static Methods

		#region Static Fields

		// All cached system settings by their full key.
		private static Dictionary<string, SystemSetting> sm_dcSystemSettingsByFullKey;

		private static Dictionary<string, SystemSetting> SystemSettingsByFullKey
		{
			get
			{
				// The cache is created lazily on first access. Its setter ignores assignments, so
				// the dictionary instance is never swapped out.
				if (sm_dcSystemSettingsByFullKey == null)
				{
					sm_dcSystemSettingsByFullKey = new Dictionary<string, SystemSetting>();
				}

				return sm_dcSystemSettingsByFullKey;
			}
			set
			{
			}
		}

		#endregion // Static Fields
	}

	/// <summary>
	/// This class handles all selected boxes.
	/// </summary>
	public class SelectedCollection
	{
		#region Instance Methods

		/// <summary>
		/// Constructor.
		/// </summary>
		public SelectedCollection()
		{
		}

		public Dictionary<string, global::ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand> Fields
		{
			get
			{
				return m_dcFields;
			}
			set
			{
				m_dcFields = value;
			}
		}

		public global::ReportLibrary.Engines.Reporting.PageRectangle BoundingRectangle
		{
			get
			{
				return m_BoundingRectangle;
			}
			set
			{
				m_BoundingRectangle = value;
			}
		}

		/// <summary>
		/// Toggles that specified field in and out of the set of selected fields.
		/// If the field is in the set, it iss removed. If the field is not in the
		/// set of fields, it is added.
		/// </summary>
		/// <param name="a_strUniqueFieldName"></param>
		/// <returns></returns>
		public void ToggleField(string a_strUniqueFieldName)
		{
			// A name that is not selected goes to AddField(string). That method can only find
			// names that are already in the set, so it adds nothing and returns false.
			global::ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand objFieldNode =
				FieldExists(a_strUniqueFieldName) 
				? GetFieldNode(a_strUniqueFieldName)
				: null;

			if (objFieldNode != null)
			{
				RemoveField(objFieldNode);
			}
			else
			{
				AddField(a_strUniqueFieldName);
			}
		}

		/// <summary>
		/// This method returns a true or false value whether the specified field node
		/// exists. This is based on the full unique field name.
		/// </summary>
		/// <param name="a_FieldNode"></param>
		/// <returns></returns>
		public bool FieldExists(global::ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_FieldNode)
		{
			// This dereferences a_FieldNode, so a null node throws. In AddField and RemoveField,
			// that exception is caught, reported and returned as false.
			return m_dcFields.ContainsKey(a_FieldNode.UniqueIdentifier);
		}

		/// <summary>
		/// This method returns a true or false value whether the specified field node
		/// exists. This is based on the full unique field name.
		/// </summary>
		/// <param name="a_strUniqueFieldName"></param>
		/// <returns></returns>
		public bool FieldExists(string a_strUniqueFieldName)
		{
			return m_dcFields.ContainsKey(a_strUniqueFieldName);
		}

		/// <summary>
		/// This returns the field node for the specified unique field name. Null
		/// is returned if nothing is found.
		/// </summary>
		/// <param name="a_strUniqueFieldName"></param>
		/// <returns></returns>
		public global::ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand GetFieldNode(string a_strUniqueFieldName)
		{
			global::ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand FieldNode;

			m_dcFields.TryGetValue(a_strUniqueFieldName, out FieldNode);

			return FieldNode;
		}

		/// <summary>
		/// This method adds the specified field node to the set of collected
		/// field nodes.
		/// </summary>
		/// <param name="a_FieldNode"></param>
		/// <returns></returns>
		public bool AddField(global::ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_FieldNode)
		{
			bool bSuccess = false;

			try
			{
				// If the field wasn't found, add it.
				if (!FieldExists(a_FieldNode))
				{
					lock (m_dcFields)
					{
						m_dcFields[a_FieldNode.UniqueIdentifier] = a_FieldNode;
					}

					bSuccess = true;
				}
			}
			catch (Exception objException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), true, objException);

				bSuccess = false;
			}

			return bSuccess;
		}

		/// <summary>
		/// This method removes the specified field node from the set of collected
		/// field nodes.
		/// </summary>
		/// <param name="a_FieldNode"></param>
		/// <returns></returns>
		public bool RemoveField(global::ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_FieldNode)
		{
			bool bSuccess = false;

			try
			{
				// If the field was found, remove it.
				if (FieldExists(a_FieldNode))
				{
					lock (m_dcFields)
					{
						m_dcFields.Remove(a_FieldNode.UniqueIdentifier);
					}

					bSuccess = true;
				}
			}
			catch (Exception objException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), true, objException);

				bSuccess = false;
			}

			return bSuccess;
		}

		/// <summary>
		/// This method add the specified unique field name to the set of
		/// collected field names.
		/// </summary>
		/// <param name="a_strUniqueFieldName"></param>
		/// <returns></returns>
		public bool AddField(string a_strUniqueFieldName)
		{
			bool bSuccess = false;

			try
			{
				global::ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand objNode
					= GetFieldNode(a_strUniqueFieldName);

				// The node is looked up in the same dictionary it would be added to, so this only
				// succeeds for names that are already present. It then re-stores the same entry.
				if (objNode != null)
				{
					lock (m_dcFields)
					{
						m_dcFields[objNode.UniqueIdentifier] = objNode;
					}

					bSuccess = true;
				}
			}
			catch (Exception objException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), true, objException);
			}

			return bSuccess;
		}

		/// <summary>
		/// This method removes the specified unique field name from the set of
		/// collected field names.
		/// </summary>
		/// <param name="a_strUniqueFieldName"></param>
		/// <returns></returns>
		public bool RemoveField(string a_strUniqueFieldName)
		{
			bool bSuccess = false;

			try
			{
				global::ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand objNode =
					GetFieldNode(a_strUniqueFieldName);

				if (objNode != null)
				{
					lock (m_dcFields)
					{
						m_dcFields.Remove(objNode.UniqueIdentifier);
					}

					bSuccess = true;
				}
			}
			catch (Exception objException)
			{
				ApplicationAssistant.HandleOperationalException(MethodInfo.GetCurrentMethod(), true, objException);
			}

			return bSuccess;
		}

		/// <summary>
		/// This method takes a bounding rectangle that is in PageRectangle format
		/// and selects all fields within the bounding rectangle. All fields that are
		/// found within the bounding rectangle are added to the list of selected fields.
		/// </summary>
		/// <param name="a_PageCoordinate"></param>
		/// <param name="a_SelectMode"></param>
		/// <returns></returns>
		public bool AddFields(global::ReportLibrary.Engines.Reporting.PageRectangle a_PageCoordinate, global::ReportLibrary.Engines.Reporting.ReportEngine.SelectModes a_SelectMode)
		{
			return false;
		}

		/// <summary>
		/// This method takes a bounding rectangle that is in PageRectangle format
		/// and removes all fields within the bounding rectangle. All fields that are
		/// found within the bounding rectangle are removed from the list of selected
		/// fields.
		/// </summary>
		/// <param name="a_PageCoordinate"></param>
		/// <param name="a_SelectMode"></param>
		/// <param name="a_bOutsideMode">True if to remove the fields that do not within the
		/// specified bounding rectangle. Otherwise, remove all fields that are within
		/// the bounding rectangle.</param>
		/// <returns></returns>
		public bool RemoveFields(global::ReportLibrary.Engines.Reporting.PageRectangle a_PageCoordinate,
			global::ReportLibrary.Engines.Reporting.ReportEngine.SelectModes a_SelectMode, bool a_bOutsideMode)
		{
			return false;
		}

		/// <summary>
		/// This method takes a bounding rectangle that is in PageRectangle format
		/// and moves all fields among the x and/or y axis values up the specified
		/// number of pixels. All fields that are found within the bounding rectangle
		/// are added to the list of selected fields.
		/// </summary>
		/// <param name="a_PageCoordinate"></param>
		/// <param name="a_SelectMode"></param>
		/// <returns></returns>
		public bool ModifyFields(global::ReportLibrary.Engines.Reporting.PageRectangle a_PageCoordinate,
			global::ReportLibrary.Engines.Reporting.ReportEngine.SelectModes a_SelectMode)
		{
			return false;
		}

		/// <summary>
		/// This copies the selected fields.
		/// </summary>
		/// <returns></returns>
		public bool Copy()
		{
			return false;
		}

		/// <summary>
		/// This cuts the selected fields.
		/// </summary>
		/// <returns></returns>
		public bool Cut()
		{
			return false;
		}

		#endregion // Instance Methods

		#region Instance Fields

		// The selected fields by their unique identifier.
		private Dictionary<string, global::ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand> m_dcFields = new Dictionary<string, global::ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand>();

		// The bounding rectangle collection that contains the size of the area selecting
		// all fields within it. This is used in determining hard or soft clipping
		// between control points.
		private global::ReportLibrary.Engines.Reporting.PageRectangle m_BoundingRectangle;

		#endregion // Instance Fields
	}
} // namespace ReportLibrary.Utilities
