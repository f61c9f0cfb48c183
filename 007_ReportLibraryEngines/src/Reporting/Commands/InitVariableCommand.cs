using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Xml;
using System.Runtime.InteropServices;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting.DataValues;
using ReportLibrary.Engines.Reporting.ScriptParts;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.LegacyTools.DataConversion;

namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>
	/// This command represents a single variable in the system.  It stores
	/// the name and type of variable as well as the last calculated value of the
	/// variable.  This command is Sharable.
	/// </summary>
	public partial class InitVariableCommand : BaseCommand, ISharingCommand
	{
		#region Private Members

		private string m_strVariableName = null;
		private Type m_VariableType = null;

		private string m_OriginalStringValue = null;
		private bool m_bSkipReset = false;
		private bool m_bValueChanged = false;
		private SharedValue m_ShareValue = null;

		private bool m_bSharedDataIn = true;
		private bool m_bSharedDataOut = true;
		private bool m_bSharedDataAutoLock = true;
		private bool m_bSerialize = false;

		private EditContent m_EditValue = null;

		private BaseFieldCommand m_FieldInstance = null;

		private bool m_bExplicitlyAssigned = false;
		public bool ExplicitlyAssigned
		{
			get { return m_bExplicitlyAssigned; }
			set { m_bExplicitlyAssigned = value; }
		}

		public bool SharedDataIn
		{
			get { return m_bSharedDataIn; }
			set { m_bSharedDataIn = value; }
		}
		public bool SharedDataOut
		{
			get { return m_bSharedDataOut; }
			set { m_bSharedDataOut = value; }
		}
		public bool SharedDataAutoLock
		{
			get { return m_bSharedDataAutoLock; }
			set { m_bSharedDataAutoLock = value; }
		}
		public bool Serialize
		{
			get { return m_bSerialize; }
			set { m_bSerialize = value; }
		}

		#endregion

		#region Constructors

		public InitVariableCommand() : base()
		{
			// Nothing to do here
		}

		/// <summary>
		/// This is the shortcut constructor for this class.
		/// </summary>
		/// <param name="a_Navigation">This is the navigation used to resolve some parameters to this command.</param>
		/// <param name="a_strVariableName">This is the name of this variable.</param>
		/// <param name="a_VariableType">This is the type fo this variable.</param>
		/// <param name="a_strOriginalStringValue">This is the original string constant value of this variable.</param>
		public InitVariableCommand(EngineNavigation a_Navigation, string a_strVariableName, Type a_VariableType, string a_strOriginalStringValue) : base()
		{
			m_strVariableName = a_strVariableName;
			m_VariableType = a_VariableType;
			m_OriginalStringValue = a_strOriginalStringValue;

			// Marking value updates also stops the XML save from writing string_value for this
			// variable.
			SetCAttr(CAttrs.CA_HasValueUpdates, true);
		}

		/// <summary>
		/// This is the shortcut constructor for this class.
		/// </summary>
		/// <param name="a_Navigation">This is the normal navigation object.</param>
		/// <param name="a_strVariableName">This is the variable name.</param>
		/// <param name="a_ScriptPart">This is the ScriptPart that actually calculates the value of the variable.</param>
		public InitVariableCommand(EngineNavigation a_Navigation, string a_strVariableName, ScriptPart a_ScriptPart) : base()
		{
			m_strVariableName = a_strVariableName;
			m_VariableType = ResultTypeOf(a_ScriptPart);
			m_OriginalStringValue = a_ScriptPart.ToString();

			SetCAttr(CAttrs.CA_HasValueUpdates, true);
		}

		#endregion

		#region Variable Functions



		/// <summary>
		/// This routine resets the value of this variable to no value.  This value is not
		/// calculated by the ScriptPart associated with it.  In this case the value is set to 
		/// binary null.  Since the same object is used for the life of the processing a cast
		/// to binary null will yield the prior value.  Use this method to "reset" to a state of
		/// having no value.
		/// </summary>
		public void ResetVariable()
		{
			// Passing false sends no change notice, so a reset never triggers ValueUpdates
			// listeners.
			SetValue(null, false);
		}

		public override string ToString()
		{
			return "INITIALIZE VARIABLE: " + m_strVariableName + " of type: " + m_VariableType.ToString() + "\r\n";
		}

		#endregion

		#region BaseCommand Stuff

		internal override bool ValidateAttributes(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand)
		{
			// Only these five types are accepted, matching the cases handled in SetValue and
			// EditValue. A null name fails regardless of type.
			if (((m_VariableType == typeof(string))||(m_VariableType == typeof(long))||(m_VariableType == typeof(double))||(m_VariableType == typeof(bool))||(m_VariableType == typeof(DateTime)))&&(m_strVariableName != null))
				return true;
			return false;
		}

		protected override bool CommandToXmlNodeSaveParametersHelper(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode, XmlNode a_NewXmlNode)
		{
			SaveXmlAttribute(a_NewXmlNode, "name", m_strVariableName);
			SaveXmlAttribute(a_NewXmlNode, "type", m_VariableType.ToString());
			// The original string is only persisted for variables without value updates; for the
			// others it is rebuilt from the script part or the shared value.
			if (!GetCAttr(CAttrs.CA_HasValueUpdates))
			{
				SaveXmlAttribute(a_NewXmlNode, "string_value", m_OriginalStringValue);
			}
			SaveXmlAttribute(a_NewXmlNode, "skip_reset", m_bSkipReset);
			return true;
		}

		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			string strTmp = a_XmlAttribute.Name;
			if (strTmp == "name")
			{
				string strOrigVarName;
				m_strVariableName = FixIllegalNames(a_XmlAttribute.Value, out strOrigVarName);
				return true;
			}
			if (strTmp == "type")
			{
				// Type.GetType returns null for an unresolvable name, which then fails
				// ValidateAttributes.
				m_VariableType = Type.GetType(a_XmlAttribute.Value);
				return true;
			}
			if (strTmp == "string_value")
			{
				m_OriginalStringValue = a_XmlAttribute.Value;
				return true;
			}
			if (strTmp == "skip_reset")
			{
				m_bSkipReset = bool.Parse(a_XmlAttribute.Value);
				return true;
			}
			return false;
		}

		internal override ThreadSafeList<Type> AllowedSubCommandTypes
		{
			get
			{
				// A variable holds no sub commands: its value comes from its script part.
				if (sm_AllowedSubCommandTypes == null)
				{
					sm_AllowedSubCommandTypes = new ThreadSafeList<Type>();
				}
				return sm_AllowedSubCommandTypes;
			}
		}

		#endregion

		#region Public Helper Properties

		public string VariableName
		{
			get { return m_strVariableName; }
			set { m_strVariableName = value; }
		}

		public Type VariableType
		{
			get { return m_VariableType; }
			set { m_VariableType = value; }
		}

		public bool SkipReset
		{
			get { return m_bSkipReset; }
			set { m_bSkipReset = value; }
		}

		public bool ValueChanged
		{
			get { return m_bValueChanged; }
			set { m_bValueChanged = value; }
		}

		public SharedValue ShareValue
		{
			get { return m_ShareValue; }
			set { m_ShareValue = value; }
		}

		#endregion

		#region Public Accessors

		/// <summary>
		/// This routine returns the value of this variable as a string.
		/// </summary>
		/// <returns>The string representation of the current value.</returns>
		public string GetValueAsString()
		{
			if (Value == null)
				return "";
			string ret = Value.ToString();
			// An empty string is returned unquoted, so it cannot be told apart from a null value.
			if (ret == "")
				return ret;
			// Check if the value is a number
			try
			{
				// Only whole numbers within long range stay unquoted; "1.5", "1e3" and dates are
				// wrapped in backquotes.
				long dummy = long.Parse(ret);
				// It's a number, so OK as is
			}
			catch
			{
				// It isn't a number, so quote it
				ret = "`" + ret + "`";
			}
			return ret;
		}

		/// <summary>
		/// This routine sets the value for this variable to the passed in value and sends a
		/// notification to any module that has registed interest in ValueUpdates.
		/// </summary>
		/// <param name="a_Value">This is the new value.</param>
		/// <param name="a_bSendChangeNotices">This indicates if change notices should be sent on the update of the value.</param>
		protected void SetValue(object a_Value, bool a_bSendChangeNotices)
		{
			try	
			{
				bool bModified = false; // we need to remember whether this is a change in the value of the variable.
				object OldValue = m_Value;

				bool bCastOK = true;
				// The conversion is chosen by the declared variable type, so a value of another
				// type is coerced rather than stored as is. Strings are stored without conversion.
				switch (m_VariableType.ToString())
				{
					case "System.String":
						m_Value = a_Value;
						break;
					case "System.Int64":
						m_Value = DataConversionTools.ConvertToLong(a_Value, "InitVariable NonCast Error:", ref bCastOK);
						break;
					case "System.Double":
						m_Value = DataConversionTools.ConvertToDouble(a_Value, "InitVariable NonCast Error:", ref bCastOK);
						break;
					case "System.Boolean":
						m_Value = DataConversionTools.ConvertToBool(a_Value, "InitVariable NonCast Error:", ref bCastOK);
						break;
					case "System.DateTime":
						m_Value = DataConversionTools.ConvertToDateTime(a_Value, "InitVariable NonCast Error:", ref bCastOK);
						break;
					default:
						throw new ApplicationException("Report.SetVariableValue: Unknown Variable Type(" + m_VariableType.ToString() + ")");
				}

				// When conversion yields null but the input compares equal, the raw input is kept
				// so the stored value does not become null.
				if (DataConversionTools.CompareObjects(m_Value, a_Value) == 0)
				{ // they are the same, check the string to see if its null
					if (m_Value != null)
					{ // okay, string is not null, we are good
						// this is a do nothing statement.  If we don't have this else clause and
						// the above if statement is true the a null pointer exception could occur
					}
					else
					{ // yikes, null returns, lets convert it to nothing
						m_Value = a_Value;
					}
				}
				// The modified flag compares against the value held before this call, after
				// conversion, so re-setting an equivalent value sends no notice.
				if (DataConversionTools.CompareObjects(OldValue, m_Value) != 0)
				{
					bModified = true; // then the value is different.  set our appropriate flags.
				}

				// Shared values are pushed on every set, changed or not, and before a cast failure
				// is reported, so partners see the converted value even when the cast failed.
				if (ShareValue != null)
				{	// bounce data
					ShareValue.SetShareValues(CreateNavigation(), GetValueAsString(), CommandID);
				}

				if (bCastOK == false)
				{
					// Errors are suppressed while the parameter stack is ignored, so reporting a
					// cast failure cannot raise a nested error.
					if (!this.GetCAttr(CAttrs.CA_IGNORE_PARAMETER_STACK))
					{ // if we are in an error attribute, we don't want to throw one!.
						System.Diagnostics.Trace.WriteLine("Variable could not be set to the supplied value.  Shown value is a null value.  Variable = " + m_strVariableName);
					}
				}
        
				// we want to signal that we have been updated Only if the value is different than existing value
				if (a_bSendChangeNotices && bModified)
				{
					// stuff math variables in as debug values.
					if (m_strVariableName.StartsWith("$"))
					{
						System.Diagnostics.Debug.WriteLine(m_strVariableName + " = " + m_Value);   // the debugging value
					}

					ValueChanged = true;
					SendCommandNotice(typeof(ValueUpdatesAttribute));
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// This routine returns the value of the variable.
		/// </summary>
		public object Value
		{
			get { return m_Value; }      
			set { SetValue(value, true); }
		}

		/// <summary>
		/// This allows access to check whether we are editting or managing a value.
		/// </summary>
		public EditContent EditValue
		{
			get { return m_EditValue; }
			set 
			{ 
				m_EditValue = value;
				// crash if we don't have an edit instance
				if (m_EditValue == null)
				{
					throw new Exception("Report.InitVariableCommand.EditValue: null not expected here.");
				}

				// The variable type is replaced by the edit content's type; each cast throws
				// InvalidCastException if GetValue returns another type.
				m_VariableType = m_EditValue.GetEditContentType();
				switch (m_VariableType.ToString())
				{
					case "System.String":
						m_Value = (string) (m_EditValue.GetValue());
						break;
					case "System.Int64":
						m_Value = (long) (m_EditValue.GetValue());
						break;
					case "System.Double":
						m_Value = (double) (m_EditValue.GetValue());
						break;
					case "System.Boolean":
						m_Value = (bool) (m_EditValue.GetValue());
						break;
					case "System.DateTime":
						m_Value = (DateTime) (m_EditValue.GetValue());
						break;
					default:
						throw new ApplicationException("Report.InitVariableCommand.EditValue: Unknown Variable Type(" + m_VariableType.ToString() + ")");
				}
				// The notice is sent unconditionally here, unlike SetValue, which only notifies on
				// a real change.
				SendCommandNotice(typeof(ValueUpdatesAttribute));
			}
		}

		public BaseFieldCommand FieldInstance
		{
			get { return m_FieldInstance; }
			set { m_FieldInstance = value; }
		}

		/// <summary>
		/// This accessor allows a user to read the original string as a variable value.
		/// </summary>
		/// <remarks>
		/// This is a problem because it's supposed to be the original fundamental value.
		/// When a field is dragged as the default value of a string, it replaces the string.
		/// It should store the field as the OSV, then evaluate it to find the value.
		/// </remarks>
		public string OriginalStringValue
		{
			get { return m_OriginalStringValue; }    
			set { m_OriginalStringValue = value; }
		}

		public bool AddSharingLink(SharedValue a_SharedValue, bool a_bShareDataIn, bool a_bShareDataOut, bool a_bShareDataAutoLock)
		{
			if (a_SharedValue != null)
			{
				SetCAttr(CAttrs.CA_HasValueUpdates, true);
				ShareValue = a_SharedValue;
				m_bSharedDataIn = a_bShareDataIn;
				m_bSharedDataOut = a_bShareDataOut;
				m_bSharedDataAutoLock = a_bShareDataAutoLock;
				return true;
			}
			return false;
		}

		public bool RemoveSharingLink(string a_strSharedName)
		{
			// The sharing flags are cleared even when no shared value is linked, and the link is
			// only removed from the shared value when the name matches.
			m_bSharedDataIn = false;
			m_bSharedDataOut = false;
			m_bSharedDataAutoLock = false;
			if (m_ShareValue != null)
			{
				if (a_strSharedName == m_ShareValue.ShareName)
					m_ShareValue.RemoveSharingCommand(this, false);
				m_ShareValue = null;
				return true;
			}
			return false;
		}

		public string GetSharedValue()
		{
			if (m_ShareValue != null)
				return m_ShareValue.Value;
			return null;
		}

		public bool SetFromSharedValue(EngineNavigation a_Navigation, SharedValue a_SharedValue)
		{
			// False suppresses change notices, but SetValue still pushes back to the shared value,
			// so the incoming value is echoed as a string.
			SetValue(a_SharedValue.Value, false);
			return true;
		}

		#endregion
	}
}
