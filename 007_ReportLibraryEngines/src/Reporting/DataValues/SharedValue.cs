#region	Namespaces.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Utilities;
#endregion

namespace ReportLibrary.Engines.Reporting.DataValues
{
	/// <summary>
	/// Represents a shared value
	/// </summary>
	public class SharedValue
	{
		#region	members
		
		#region Constants
		#endregion	//	Constants.

		#region Enums.
		#endregion

		#region	Fields.
		
		ReportEngine m_Engine = null;

		string m_strShareName;

		string m_strValue;

		EditContent m_EditValue = null;

		bool m_bValueSet = false;

		Guid m_gLastChangedByCommandID = Guid.Empty;
		
		bool m_bSerialize;

		bool m_bInSetSharedValues;

		/// <summary>
		/// The set of sharing commands
		/// </summary>
		Dictionary<Guid, ISharingCommand> m_SharingCommandsByCommandID = new Dictionary<Guid, ISharingCommand>();

		private FieldOverrides m_FieldOverrides = null;
		#endregion

		#region	Externals.
		#endregion	//	Externals.

		#endregion	//	members.
		
		#region	Properties

		#region	Internal Properties.

		#region Public Properties.

		public ReportEngine Engine
		{
			get
			{
				return this.m_Engine;
			}

			set
			{
				this.m_Engine = value;
			}
		}

		public string ShareName
		{
			get
			{
				return this.m_strShareName;
			}
			private set
			{
				this.m_strShareName = value;
			}
		}

		public bool HasSharedCommands
		{
			get
			{
				// This is true only with two or more commands, since a single command shares its
				// value with no other.
				return this.m_SharingCommandsByCommandID.Count > 1;
			}
		}

		/// <summary>
		/// The value for the shared value
		/// </summary>
		public string Value
		{
			get
			{
				return this.m_strValue;
			}
			private set
			{
				this.m_strValue = value;
			}
		}

		/// <summary>The shared value as a field data value (an edit value holding the text).</summary>
		public FieldDataValue DataValue { get; set; }

		/// <summary>Writes the share's name and value into the node.</summary>
		public bool ToXmlNode(ref XmlNode ar_XmlNode)
		{
			XmlAttribute at = ar_XmlNode.OwnerDocument.CreateAttribute("name");
			at.Value = this.ShareName;
			ar_XmlNode.Attributes.Append(at);
			ar_XmlNode.InnerText = this.Value ?? "";
			return true;
		}

		/// <summary>A shared value read back from a node written by ToXmlNode.</summary>
		public static SharedValue FromXmlNode(XmlNode a_XmlNode)
		{
			XmlAttribute at = a_XmlNode.Attributes["name"];
			SharedValue sv = new SharedValue((at != null) ? at.Value : "", true);
			sv.Value = a_XmlNode.InnerText;
			sv.ValueSet = true;
			sv.DataValue = new EditFieldDataValue();
			return sv;
		}

		public EditContent EditValue
		{
			get
			{
				return this.m_EditValue;
			}
			set
			{
				this.m_EditValue = value;
			}
		}

		private bool ValueSet
		{
			get
			{
				return this.m_bValueSet;
			}
			set
			{
				this.m_bValueSet = value;
			}
		}

		public Guid LastChangedByCommandID
		{
			get
			{
				return this.m_gLastChangedByCommandID;
			}
			private set
			{
				this.m_gLastChangedByCommandID = value;
			}
		}
		
		public bool Serialize
		{
			get
			{
				return this.m_bSerialize;
			}
			set
			{
				this.m_bSerialize = value;
			}
		}

		public bool InSetSharedValues
		{
			get
			{
				return this.m_bInSetSharedValues;
			}
			set
			{
				this.m_bInSetSharedValues = value;
			}
		}
		
		public FieldOverrides FieldOverrides
		{
			get
			{
				return this.m_FieldOverrides;
			}
			set
			{
				this.m_FieldOverrides = value;
			}
		}
		#endregion	//	Public Properties.

		#endregion	//	Internal Properties.

		#region	Private Properties.
		private Dictionary<Guid, ISharingCommand> SharingCommandsByCommandID
		{
			get
			{
				return this.m_SharingCommandsByCommandID;
			}
			set
			{
				this.m_SharingCommandsByCommandID = value;
			}
		}
		#endregion	//	Private Properties.

		#endregion	//	Properties


		#region	Methods.

		#region	Public Methods.

		/// <summary>
		/// Sets the share values.
		/// </summary>
		/// <param name="a_Navigation"></param>
		/// <param name="a_FromCommand"></param>
		/// <returns></returns>
		public bool SetShareValues(EngineNavigation a_Navigation, ISharingCommand a_FromCommand)
		{
			return this.SetShareValues(a_Navigation, a_FromCommand.GetSharedValue(), null, a_FromCommand.CommandID);
		}

		/// <summary>
		/// Sets the shared value from a string only
		/// </summary>
		/// <param name="a_Navigation"></param>
		/// <param name="a_strValue"></param>
		/// <param name="a_gLastChangedByCommand"></param>
		/// <returns></returns>
		public bool SetShareValues(EngineNavigation a_Navigation, string a_strValue, Guid a_gLastChangedByCommand)
		{
			return this.SetShareValues(a_Navigation, a_strValue, null, a_gLastChangedByCommand);
		}

		/// <summary>
		/// Sets the shared value from a string and an EditContent
		/// </summary>
		/// <param name="a_strValue"></param>
		/// <param name="a_EditValue"></param>
		/// <param name="a_gLastChangedByCommand"></param>
		/// <returns></returns>
		public bool SetShareValues(EngineNavigation a_Navigation, string a_strValue, EditContent a_EditValue, Guid a_gLastChangedByCommand)
		{
			Log.LogItem(this.GetType().Name + "::SetShareValues", "Start");

			// Commands adopting the value may call back into this method. A nested call returns
			// false and changes nothing.
			if (this.InSetSharedValues)
			{                
                Log.LogItem(this.GetType().Name + "::SetShareValues", "Already in SetSharedValues (Infinite recursion");

                // Already in this method. Calling it again can cause an infinite loop
				return false;
            }

            this.InSetSharedValues = true;

            try
			{
				this.ValueSet = true;
				this.Value = a_strValue;
				// Stores a deep clone, so later edits to the caller's EditContent do not change
				// the shared value.
				this.EditValue = a_EditValue != null ? a_EditValue.DeepClone() as EditContent : null;
				this.LastChangedByCommandID = a_gLastChangedByCommand;

				// Every other command sharing the value takes it. Works from a snapshot of the
				// keys, so changes to the collection during the loop do not disturb the iteration.
				List<Guid> commandIDs = new List<Guid>(this.SharingCommandsByCommandID.Keys);
				for (Int32 i = 0; i < commandIDs.Count; i++)
				{
					ISharingCommand sharingCommand = this.SharingCommandsByCommandID[commandIDs[i]];

					//	skip this command because it was the one that changed the data
					if (sharingCommand.CommandID == a_gLastChangedByCommand)
					{
						continue;
					}

					sharingCommand.SetFromSharedValue(a_Navigation, this);
				}
			}

			catch (Exception e)
			{
                // Exceptions are logged and swallowed. The method still returns true, and the
                // finally block clears the re-entry flag.
                Log.LogErrorItem(this.GetType().Name + "::SetShareValues", e);
			}
			
			finally
			{
				this.InSetSharedValues = false;
			}

            Log.LogItem(this.GetType().Name + "::SetShareValues", "End");

            return true;
		}

		/// <summary>
		/// Adds a sharing command
		/// </summary>
		/// <param name="a_SharingCommand">The command being added</param>
		/// <param name="a_bAdoptCommandValue">if true adopts the value from a_SharingCommand 
		/// as the shared value. If false, it sets the value in
		/// a_SharingCommand with the shared value.</param>
		/// <param name="a_bShareDataIn">if true when reading the shared data when the shared data is unlocked</param>
		/// <param name="a_bShareDataOut"></param>
		/// <param name="a_bSharedDataAutoLock">Locks the shared data based on the last changed command, which starts the sharing command chain.</param>
		public bool AddSharingCommand(EngineNavigation a_Navigation, ISharingCommand a_SharingCommand, bool a_bAdoptCommandValue, bool a_bShareDataIn, bool a_bShareDataOut, bool a_bSharedDataAutoLock)
		{
			System.Diagnostics.Debug.Assert(a_SharingCommand != null);

            // A command ID that is already registered returns false, and no value is pushed to it.
            if (this.SharingCommandsByCommandID.ContainsKey(a_SharingCommand.CommandID))
                return false;

			this.SharingCommandsByCommandID.Add(a_SharingCommand.CommandID, a_SharingCommand);

			// When adopting, the new command's value becomes the shared value and is broadcast to
			// the other commands. Otherwise only the new command receives the stored value and edit
			// content.
			if (a_bAdoptCommandValue)
				this.SetShareValues(a_Navigation, a_SharingCommand);
			else
				a_SharingCommand.SetFromSharedValue(a_Navigation, this);

            return true;
		}
		#endregion	//	Public Methods.		

		#region	Internal Methods.
		#endregion	//	Internal Methods.		

		#region	Constructors.

		/// <summary>
		/// Creates a shared value
		/// </summary>
		/// <param name="a_strShareName">The name of the shared value</param>
		public SharedValue(string a_strShareName, bool a_bSerialize)
		{
			// LastChangedByCommandID starts as Guid.Empty, so a broadcast skips only a command
			// whose ID is also empty.
			this.ShareName = a_strShareName;
			this.Serialize = a_bSerialize;
			this.LastChangedByCommandID = Guid.Empty;
		}

		public void RemoveSharingCommand(ISharingCommand a_SharingCommand)
		{
			this.RemoveSharingCommand(a_SharingCommand, true);
		}

		public void RemoveSharingCommand(ISharingCommand a_SharingCommand, bool a_bRemoveSharingLink)
		{
			// Removing a command that is not registered leaves the dictionary unchanged, but the
			// sharing link is still removed when requested.
			this.SharingCommandsByCommandID.Remove(a_SharingCommand.CommandID);

			if (a_bRemoveSharingLink)
				a_SharingCommand.RemoveSharingLink(this.ShareName);
		}

		/// <summary>
		/// Clears the values for shared values.
		/// </summary>
		/// <param name="a_bValuesOnly">If true just the values are cleared otherwise all the shared commands are cleared.</param>
		public void Clear(bool a_bValuesOnly)
		{
			// Clear also resets ValueSet and the last changer. RemoveAllSharingCommands leaves
			// both as they are.
			this.ValueSet = false;
			this.Value = null;
			this.EditValue = null;
			this.LastChangedByCommandID = Guid.Empty;

			if (!a_bValuesOnly)
				this.RemoveAllSharingCommands();
		}


		public void RemoveAllSharingCommands()
		{
			this.Value = null;
			this.EditValue = null;
			this.SharingCommandsByCommandID.Clear();
		}

		public int SharingCommandCount
		{
			get
			{
				return this.m_SharingCommandsByCommandID.Values.Count;
			}
		}

		/// <summary>
		/// Returns a new list, so callers may change it without affecting the registrations.
		/// </summary>
		public List<ISharingCommand> GetSharingCommands()
		{
			List<ISharingCommand> commands = new List<ISharingCommand>();
			foreach (ISharingCommand command in this.SharingCommandsByCommandID.Values)
				commands.Add(command);

			return commands;
		}

		#endregion	//	Constructors.

		#endregion
	}
}
