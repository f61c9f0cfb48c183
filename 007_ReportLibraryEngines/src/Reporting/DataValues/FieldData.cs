/*
 * Holds one field's data: a local FieldDataValue or a SharedValue, chosen by the
 * SharedDataIn/SharedDataOut flags. It also holds lock and touch flags, optional manual formatting
 * overrides, who changed the field and when, and an optional previous version that can hold its
 * own. FromXmlNode reads the attributes first and then a value or shared-value child element.
 * ToXmlNode writes the same attributes and elements and recurses into the previous version, and
 * each attribute name it emits has a matching case in the reader.
 */
using System;
using System.Globalization;
using System.Xml;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting.DataValues
{
    public class FieldData
    {
        #region Member Variables
        
        /// <summary>
        /// The field command that owns this data. The lazy LocalFieldDataValue getter,
        /// ActiveConditionRev loading and saving, and SetParentChangeType all dereference it.
        /// </summary>
        private BaseFieldCommand    m_ParentField;
        /// <summary>
        /// Snapshot made by CopyToPreviousVersion or loaded from a version child element; each
        /// snapshot can hold its own.
        /// </summary>
        private FieldData           m_PreviousVersion;
        private bool                m_bLocked;
        private bool                m_bTouched;
        private FieldOverrides      m_ManualOverrides;

        private bool                m_bSharedDataAutoLock;
        private bool                m_bSharedDataIn;
        private bool                m_bSharedDataOut;
        private string              m_strSharedDataName;
        /// <summary>
        /// Used when neither share flag is set; with a share flag, GetFieldDataValue and ToXmlNode
        /// use m_ShareValue instead.
        /// </summary>
        private FieldDataValue      m_LocalFieldDataValue;

        private SharedValue         m_ShareValue;

        private string              m_strChangedBy;
        private DateTime            m_dtChangedOn;
        private bool                m_bAddedSinceLoad;

        #endregion
        #region Help Methods

        /// <summary>
        /// Hook for filling this instance from a_FromInstance; the base version leaves this
        /// instance as it is and returns false.
        /// </summary>
        protected virtual bool CopyHelper(FieldData a_FromInstance) { return false; }

        /// <summary>
        /// Creates a new FieldData, which then calls CopyHelper with this instance as the source;
        /// Copy itself sets no parent field.
        /// </summary>
        public FieldData Copy() 
        {
            FieldData newFieldData = new FieldData();
            newFieldData.CopyHelper(this);
            return newFieldData;
        }

        /// <summary>
        /// Replaces any earlier snapshot and links the new one to the same parent field, which Copy
        /// does not set.
        /// </summary>
        public bool CopyToPreviousVersion()
        {
            m_PreviousVersion = Copy();
            m_PreviousVersion.m_ParentField = m_ParentField;
            return true;
        }

        #endregion

        /// <summary>
        /// Either flag counts as shared, so a field that only shares out still reads and writes its
        /// value through m_ShareValue.
        /// </summary>
        public bool IsSharedValue { get { return (m_bSharedDataIn || m_bSharedDataOut); } }
        public bool HasShare { get { return IsSharedValue; } }
        /// <summary>True when the value changed since the form's calculations last ran.</summary>
        public bool ChangedSinceLastCalc { get; set; }
        public bool SharedDataIsNull { get { return (m_ShareValue == null); } }
        public bool FieldDataValueIsNull { get { return (m_LocalFieldDataValue == null); } }

        /// <summary>
        /// A shared field returns the shared value and ignores the flag. A local field uses the
        /// backing field directly rather than the lazy getter, so m_LocalFieldDataValue must
        /// already be set or the flag write throws.
        /// </summary>
        public FieldDataValue GetFieldDataValue(bool a_bForDataEntryChange)
        {
            if (IsSharedValue)
            {
                return m_ShareValue.DataValue;
            }
            else
            {
                m_LocalFieldDataValue.ForDataEntryChange = a_bForDataEntryChange;
                return m_LocalFieldDataValue;
            }
        }

        #region Properties

        public bool SharedDataAutoLock
        {
            get { return m_bSharedDataAutoLock; }
            set { m_bSharedDataAutoLock = value; }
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

        public string SharedDataName
        {
            get { return m_strSharedDataName; }
            set { m_strSharedDataName = value; }
        }

        public FieldDataValue LocalFieldDataValue
        {
            get 
            {
                // Created on first read from the parent's HTML element name, so ParentField must
                // be set. The back-link lets the value reach this FieldData.
                if (m_LocalFieldDataValue == null)
                {
                    m_LocalFieldDataValue = FieldDataValue.New(m_ParentField.HTMLElementName);
                    m_LocalFieldDataValue.ParentFieldData = this;
                }
                return m_LocalFieldDataValue; 
            }
            set { m_LocalFieldDataValue = value; }
        }

        public SharedValue ShareValue
        {
            get { return m_ShareValue; }
            set { m_ShareValue = value; }
        }

        public BaseFieldCommand ParentField
        {
            get { return m_ParentField; }
            set { m_ParentField = value; }
        }

        public bool Locked
        {
            get { return m_bLocked; }
            set { m_bLocked = value; }
        }

        public FieldData PreviousVersion
        {
            get { return m_PreviousVersion; }
            set { m_PreviousVersion = value; }
        }

        public bool Touched
        {
            get { return m_bTouched; }
            set { m_bTouched = value; }
        }

        public FieldOverrides ManualOverrides
        {
            get { return m_ManualOverrides; }
            set { m_ManualOverrides = value; }
        }

        public string ChangedBy
        {
            get { return m_strChangedBy; }
            set { m_strChangedBy = value; }
        }

        public DateTime ChangedOn
        {
            get { return m_dtChangedOn; }
            set { m_dtChangedOn = value; }
        }

        public bool AddedSinceLoad
        {
            get { return m_bAddedSinceLoad; }
            set { m_bAddedSinceLoad = value; }
        }
        #endregion

        /// <summary>
        /// The base type reports no data.
        /// </summary>
        public virtual bool HasData() 
        {
            return false;
        }

        #region Constructors/Destructor

        public FieldData()
        {
        }

        public FieldData(BaseFieldCommand a_ParentField) 
        {
            m_ParentField = a_ParentField;
        }

        #endregion

        #region Program Logic

        /// <summary>
        /// Sets the parent field's change type to Add when the parent has no value yet, or when its
        /// value, formatted without overrides, trims to empty. Otherwise a change type that is
        /// already set is kept, and Update is used only when none is set. Example: a value
        /// formatting to "  " gives Add; a non-blank value with no change type gives Update.
        /// </summary>
        private void SetParentChangeType(FieldFormat.FormatTypes a_FieldFormatType, object a_FieldFormatValue)
        {
            FieldDataValue l_OldFieldDataValue = null;
            
            // we need the instance, but we don't want to create a new one if it doesn't already exist
            if (m_ParentField.DataValue != null) 
            {
                if (m_ParentField.DataValue.HasShare)
                {
                    l_OldFieldDataValue = m_ParentField.DataValue.ShareValue.DataValue;
                }
                else
                {
                    l_OldFieldDataValue = m_ParentField.DataValue.LocalFieldDataValue;
                }
            }

            if (l_OldFieldDataValue == null)
            {
                m_ParentField.FieldChangeType = new ChangeType(ChangeType.enumFormat.Add);
            }
            else
            {
                // This will only kick in if the existing value was blank.
                if (l_OldFieldDataValue.FormatWithoutOverrides(a_FieldFormatType, a_FieldFormatValue).Trim() == "")
                {
                    m_ParentField.FieldChangeType = new ChangeType(ChangeType.enumFormat.Add);
                }
            }
      
            if (m_ParentField.FieldChangeType == null)
            {
                m_ParentField.FieldChangeType = new ChangeType(ChangeType.enumFormat.Update);
            }
        }

        #endregion

        #region Xml Load/Save

        /// <summary>
        /// Creates the overrides only when an attribute needs them; a field without override
        /// attributes keeps null, which ToXmlNode skips.
        /// </summary>
        private FieldOverrides EnsureManualOverrides()
        {
            if (m_ManualOverrides == null)
                m_ManualOverrides = new FieldOverrides();
            return m_ManualOverrides;
        }

        /// <summary>
        /// Builds the data from a field XML node; every attribute is applied before any value
        /// element is read.
        /// </summary>
        public static FieldData FromXmlNode(XmlNode a_XmlNode, BaseFieldCommand a_FieldCommand) 
        {
            FieldData r_FieldData = new FieldData(a_FieldCommand);
            XmlAttribute l_XmlAttribute;
            
            if (a_XmlNode.Attributes != null)
            {
                foreach (XmlAttribute l_XmlAttributeLoopVariable in a_XmlNode.Attributes)
                {
                    l_XmlAttribute = l_XmlAttributeLoopVariable;
                    // Any attribute name without a case makes the load throw ReportException.
                    switch (l_XmlAttribute.Name)
                    {
                        case BaseFieldCommand.XOER_TEXTALIGNJUST:
                            // Enum.Parse throws when the text does not name a JustificationTypes
                            // member.
                            r_FieldData.EnsureManualOverrides().HorizJust = (JustificationTypes)Enum.Parse(typeof(JustificationTypes), l_XmlAttribute.Value);
                            break;
                        case BaseFieldCommand.XOER_TEXTSIZE:
                            r_FieldData.EnsureManualOverrides().FontSize = l_XmlAttribute.Value;
                            break;
                        case BaseFieldCommand.XOER_OVERRIDEALIGNCENTER:
                            // Touched, AlignCenter and Break compare with XTV_YES exactly, while
                            // Locked and the two share flags compare ignoring case.
                            r_FieldData.EnsureManualOverrides().AlignCenter = (l_XmlAttribute.Value == BaseFieldCommand.XTV_YES);
                            break;
                        case BaseFieldCommand.XOER_VERSION:
                            // Reads the child element of the same name recursively with the same
                            // parent field, so versions can nest to any depth.
                            r_FieldData.m_PreviousVersion = FieldData.FromXmlNode(a_XmlNode.SelectSingleNode(BaseFieldCommand.XOER_VERSION), r_FieldData.m_ParentField);
                            break;
                        case BaseFieldCommand.XOER_LOCKED:
                            r_FieldData.m_bLocked = (0 == string.Compare(l_XmlAttribute.Value, BaseFieldCommand.XTV_YES, true));
                            break;
                        case BaseFieldCommand.XOER_TOUCHED:
                            r_FieldData.m_bTouched = (l_XmlAttribute.Value == BaseFieldCommand.XTV_YES);
                            break;
                        case BaseFieldCommand.XOER_CHANGEDBY:
                            r_FieldData.m_strChangedBy = l_XmlAttribute.Value;
                            break;
                        case BaseFieldCommand.XOER_CHANGEDON:
                            // ToXmlNode writes the invariant round-trip format; a date written
                            // in a culture format is read with DateTime.Parse.
                            if (!DateTime.TryParseExact(l_XmlAttribute.Value, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out r_FieldData.m_dtChangedOn))
                                r_FieldData.m_dtChangedOn = DateTime.Parse(l_XmlAttribute.Value);
                            break;
                        case BaseFieldCommand.XOER_ACTIVECONDISION:
                            // This value is stored on the parent field command, not on this
                            // object; Int32.Parse throws on non-numeric text.
                            r_FieldData.m_ParentField.ActiveConditionRev = (Int32.Parse(l_XmlAttribute.Value));
                            break;

                        case BaseFieldCommand.XOER_SHAREIN:
                            r_FieldData.m_bSharedDataIn = (0 == String.Compare(l_XmlAttribute.Value, BaseFieldCommand.XTV_YES, true));
                            break;
                        case BaseFieldCommand.XOER_SHAREOUT:
                            r_FieldData.m_bSharedDataOut = (0 == String.Compare(l_XmlAttribute.Value, BaseFieldCommand.XTV_YES, true));
                            break;
                        case BaseFieldCommand.XOER_SHARENAME:
                            r_FieldData.m_strSharedDataName = l_XmlAttribute.Value;
                            break;

                        case BaseFieldCommand.XOER_OVERRIDEWORDBREAK:
                            r_FieldData.EnsureManualOverrides().Break = (l_XmlAttribute.Value == BaseFieldCommand.XTV_YES);
                            break;

                        default:
                            throw new ReportException("FieldData: Unknown FieldData attribute:" + l_XmlAttribute.Name);
                    }
                }
            }

            // A value element wins over a shared-value element, and only one of the two is loaded.
            if (a_XmlNode.SelectSingleNode(BaseFieldCommand.XOER_VALUE) != null)
            {
                // The value counts as a data-entry change unless a report interface exists and
                // runs in a mode other than DataEntry or NumberTransfer; with no interface, the
                // flag stays true.
                bool bForDataEntryChange = true;
                if (r_FieldData.ParentField.ParentReport != null && r_FieldData.ParentField.ParentReport.ReportInterface != null)
                {
                    EngineInterfaceHandler.RunMode am = r_FieldData.ParentField.ParentReport.ReportInterface.EngineMode;
                    if (am != EngineInterfaceHandler.RunMode.DataEntry && am != EngineInterfaceHandler.RunMode.NumberTransfer)
                        bForDataEntryChange = false;
                }
                
                r_FieldData.m_LocalFieldDataValue = FieldDataValue.FromXmlNode(a_XmlNode.SelectSingleNode(BaseFieldCommand.XOER_VALUE), bForDataEntryChange);
                r_FieldData.m_LocalFieldDataValue.ParentFieldData = r_FieldData;
            } 
            else if (a_XmlNode.SelectSingleNode(BaseFieldCommand.XOER_SHAREDVALUE) != null)
            {
                // The shared value must carry a DataValue, or the load throws. The error names the
                // share from the SHARENAME attribute, which is null when that attribute was
                // absent.
                r_FieldData.m_ShareValue = SharedValue.FromXmlNode(a_XmlNode.SelectSingleNode(BaseFieldCommand.XOER_SHAREDVALUE));
                if (r_FieldData.m_ShareValue.DataValue != null)
                    r_FieldData.m_ShareValue.DataValue.ParentFieldData = r_FieldData;
                else
                {
                    throw new ReportException("Can't Share in Value: Share '" + r_FieldData.m_strSharedDataName +
                                                    "' doesn't exist!");
                }
            }
            
            return r_FieldData;
        }

        /// <summary>
        /// Fills the given node in place. Locked and Touched are written only when true, and the
        /// reader's default of false covers their absence.
        /// </summary>
        public bool ToXmlNode( ref XmlNode ar_XmlNode) 
        {
            // -------------------------------------------------
            // Setup and Save Field Data General Settings
            // -------------------------------------------------
            if (m_bLocked)
                ar_XmlNode.Attributes.Append(ReportXmlDocument.MakeAttribute(ar_XmlNode, BaseFieldCommand.XOER_LOCKED, BaseFieldCommand.XTV_YES));
            if (m_bTouched)
                ar_XmlNode.Attributes.Append(ReportXmlDocument.MakeAttribute(ar_XmlNode, BaseFieldCommand.XOER_TOUCHED, BaseFieldCommand.XTV_YES));
            if (m_strChangedBy != null)
                ar_XmlNode.Attributes.Append(ReportXmlDocument.MakeAttribute(ar_XmlNode, BaseFieldCommand.XOER_CHANGEDBY, m_strChangedBy));
            // Always written, even when never set, in round-trip format with the invariant
            // culture, which the reader's TryParseExact accepts.
            ar_XmlNode.Attributes.Append(ReportXmlDocument.MakeAttribute(ar_XmlNode, BaseFieldCommand.XOER_CHANGEDON, m_dtChangedOn.ToString("o", CultureInfo.InvariantCulture)));
            ar_XmlNode.Attributes.Append(ReportXmlDocument.MakeAttribute(ar_XmlNode, BaseFieldCommand.XOER_ACTIVECONDISION, "" + m_ParentField.ActiveConditionRev));
            // -------------------------------------------------
            // Save Manual Overrides Settings
            // -------------------------------------------------
            if (m_ManualOverrides != null)
            {
                // Each override is written only when it is set, and justification only when it
                // differs from no justification.
                if (m_ManualOverrides.HorizJust != PDFConstants.NO_JUSTIFICATION)
                    ar_XmlNode.Attributes.Append(ReportXmlDocument.MakeAttribute(ar_XmlNode, BaseFieldCommand.XOER_TEXTALIGNJUST, m_ManualOverrides.HorizJust.ToString()));

                if (m_ManualOverrides.FontSize != null)
                    ar_XmlNode.Attributes.Append(ReportXmlDocument.MakeAttribute(ar_XmlNode, BaseFieldCommand.XOER_TEXTSIZE, m_ManualOverrides.FontSize));
               
                if (m_ManualOverrides.AlignCenter != null)
                    ar_XmlNode.Attributes.Append(ReportXmlDocument.MakeAttribute(ar_XmlNode, BaseFieldCommand.XOER_OVERRIDEALIGNCENTER
                                                               , (m_ManualOverrides.AlignCenter) ? BaseFieldCommand.XTV_YES : BaseFieldCommand.XTV_NO));
                if (m_ManualOverrides.Break != null)
                    ar_XmlNode.Attributes.Append(ReportXmlDocument.MakeAttribute(ar_XmlNode, BaseFieldCommand.XOER_OVERRIDEWORDBREAK,
                                                              (m_ManualOverrides.Break) ? BaseFieldCommand.XTV_YES : BaseFieldCommand.XTV_NO));
            }
            // -------------------------------------------------
            // Save Fields Share Values Settings
            // -------------------------------------------------
            ar_XmlNode.Attributes.Append(ReportXmlDocument.MakeAttribute(ar_XmlNode, BaseFieldCommand.XOER_SHAREIN, (m_bSharedDataIn)? BaseFieldCommand.XTV_YES : BaseFieldCommand.XTV_NO));
            // Both share flags are written on every save as yes or no, unlike Locked and Touched.
            ar_XmlNode.Attributes.Append(ReportXmlDocument.MakeAttribute(ar_XmlNode, BaseFieldCommand.XOER_SHAREOUT, (m_bSharedDataOut)? BaseFieldCommand.XTV_YES : BaseFieldCommand.XTV_NO));
            if (m_strSharedDataName != null)
                ar_XmlNode.Attributes.Append(ReportXmlDocument.MakeAttribute(ar_XmlNode, BaseFieldCommand.XOER_SHARENAME, m_strSharedDataName));

            // -------------------------------------------------
            // Export Field Values As Xml Elements
            // -------------------------------------------------
            if (IsSharedValue) 
            {
                // A shared field needs m_ShareValue set here, while a local field with no value
                // writes no value element at all.
                XmlNode sharedDataValueNode = ar_XmlNode.OwnerDocument.CreateElement(BaseFieldCommand.XOER_SHAREDVALUE);
                ar_XmlNode.AppendChild(sharedDataValueNode);
                m_ShareValue.ToXmlNode(ref sharedDataValueNode);
            }
            else 
            {
                if (m_LocalFieldDataValue != null) 
                {
                    XmlNode dataValueNode = ar_XmlNode.OwnerDocument.CreateElement(BaseFieldCommand.XOER_VALUE) ;
                    ar_XmlNode.AppendChild(dataValueNode);
                    m_LocalFieldDataValue.ToXmlNode(ref dataValueNode);
                }
            }
            // -------------------------------------------------
            // Store Previous Instance Field Data Version
            // -------------------------------------------------
            if (m_PreviousVersion != null) 
            {
                // The version attribute tells the reader to parse the nested version element,
                // which is written after the value element.
                ar_XmlNode.Attributes.Append(ReportXmlDocument.MakeAttribute(ar_XmlNode, BaseFieldCommand.XOER_VERSION, BaseFieldCommand.XTV_YES));
                XmlNode versionNode = ar_XmlNode.OwnerDocument.CreateNode(XmlNodeType.Element, BaseFieldCommand.XOER_VERSION, "");
                ar_XmlNode.AppendChild(versionNode);
                m_PreviousVersion.ToXmlNode(ref versionNode);
            }

            return true;
        }
        #endregion
    }
}
