/*
 * Field values carried by report fields, with a factory that picks a value type from an element
 * name. Copying and XML reading and writing go through public methods that call virtual helpers,
 * which subclasses override to add their own data. CreateCopy creates an instance of the runtime
 * type and lets CreateCopyHelper fill it. FromXmlNode asks the field command for the right value
 * type, then lets FromXmlNodeHelper read the node. The check-box and radio-button values store a
 * single character.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace ReportLibrary.Engines.Reporting.DataValues
{
    #region General field data value implementations...
    public class FieldDataValue
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FieldDataValue()
        {
        }

        /// <summary>A new value of the kind a field element holds (Edit, CheckBox, RadioButton, Image).</summary>
        public static FieldDataValue New(string a_strElementName)
        {
            // Null becomes "", so null and any unknown name give a plain FieldDataValue. Matching
            // ignores case; for example, "CheckBox" gives a CheckBoxFieldDataValue.
            switch ((a_strElementName ?? "").ToLowerInvariant())
            {
                case "edit": return new EditFieldDataValue();
                case "checkbox": return new CheckBoxFieldDataValue();
                case "radiobutton": return new RadioButtonFieldDataValue();
                case "image": return new ImageFieldDataValue();
                default: return new FieldDataValue();
            }
        }

        /// <summary>The field data the value belongs to.</summary>
        public FieldData ParentFieldData { get; set; }

        /// <summary>True when the value was given by data entry (not loaded or calculated).</summary>
        public bool ForDataEntryChange { get; set; }

        /// <summary>The value as text with the given format applied and no hand-set overrides.</summary>
        public virtual string FormatWithoutOverrides(FieldFormat.FormatTypes a_FormatType, object a_FormatValue)
        {
            // The base type has no text form.
            return "";
        }

        public bool ToXmlNode(ref XmlNode ar_DataValueNode)
        {
            // Uses the parent field's command when the value belongs to field data, and null
            // otherwise.
            return ToXmlNode(ref ar_DataValueNode, (ParentFieldData != null) ? ParentFieldData.ParentField : null);
        }

        public static FieldDataValue FromXmlNode(XmlNode a_XmlNode, bool a_bForDataEntryChange)
        {
            // With no command, the read builds a plain FieldDataValue. The flag is set only when
            // the read succeeds.
            FieldDataValue oNew = FromXmlNode(a_XmlNode, (ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand)null);
            if (oNew != null)
                oNew.ForDataEntryChange = a_bForDataEntryChange;
            return oNew;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool CreateCopyHelper( FieldDataValue a_FieldDataValue )
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FieldDataValue CreateCopy()
        {
            // Activator uses the public parameterless constructor of the runtime type, so every
            // subclass needs one. The helper then copies its fields across.
            FieldDataValue oNew = (FieldDataValue)Activator.CreateInstance( this.GetType() );

            // A helper that returns false discards the copy.
            if( !this.CreateCopyHelper( oNew ) )
                return null;

            return oNew;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool ToXmlNodeHelper(ref XmlNode ar_XmlNode, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_FieldCommand)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ToXmlNode(ref XmlNode ar_DataValueNode, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_FieldCommand)
        {
            return this.ToXmlNodeHelper( ref ar_DataValueNode, a_FieldCommand );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool FromXmlNodeHelper(XmlNode a_XmlNode, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_FieldCommand)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FieldDataValue FromXmlNode( XmlNode a_XmlNode, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_FieldCommand)
        {
            // Builds the value type of the given field command, so its FromXmlNodeHelper reads the
            // node; with no command, the base type.
            FieldDataValue oNew = (a_FieldCommand != null) ? a_FieldCommand.CreateFieldDataValue() : new FieldDataValue();

            // A helper that returns false makes the whole read return null.
            if( !oNew.FromXmlNodeHelper( a_XmlNode, a_FieldCommand ) )
                return null;

            return oNew;
        }
    }
    #endregion General field data value implementations...

    #region Checkbox field data value implementations...
    public class BaseCheckBoxRadioButtonFieldDataValue : FieldDataValue
    {
        #region Private variables...

        private char m_cCharacterValue;

        #endregion Private variables...
        
        #region Field validation data values...
        public char CharacterValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_cCharacterValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_cCharacterValue = value; }
        }
        #endregion Field validation data values...
        #region Constructors...
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseCheckBoxRadioButtonFieldDataValue()
        {
        }
        #endregion Constructors...

        #region Required FieldDataValue override helper implementations...
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool CreateCopyHelper( FieldDataValue a_FieldDataValue )
        {
            ((BaseCheckBoxRadioButtonFieldDataValue)a_FieldDataValue).CharacterValue = this.CharacterValue;

            // Passes on to the base helper, so copying continues up the type chain.
            return base.CreateCopyHelper( a_FieldDataValue );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool FromXmlNodeHelper(XmlNode a_XmlNode, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_FieldCommand)
        {
            // The node must carry a "value" attribute.
            string strBracketedValue = a_XmlNode.Attributes["value"].Value;

            BaseCheckBoxRadioButtonFieldDataValue oNew = (BaseCheckBoxRadioButtonFieldDataValue)this;

            // Takes the character just after the first '['. Without a '[', IndexOf gives -1, so
            // the first character is used. Example: "[X]" gives 'X', and "X" also gives 'X'.
            int nSeg = strBracketedValue.IndexOf('[') + 1;

            oNew.CharacterValue = strBracketedValue.ToCharArray()[nSeg];

            return true;
        }

        // METHOD : ToXmlNodeHelper
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ToXmlNodeHelper(ref XmlNode ar_XmlNode, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_FieldCommand)
        {
            if( !base.ToXmlNodeHelper( ref ar_XmlNode, a_FieldCommand ) )
                return false;

            // A character with a code below 33, such as a space (32), is not written, and the save
            // fails.
            if( this.CharacterValue < 33 )
                return false;

            // Written without brackets; for example, 'X' becomes "X", which FromXmlNodeHelper
            // reads back as 'X'. The node must already carry a "value" attribute.
            ar_XmlNode.Attributes["value"].Value = this.CharacterValue.ToString(  );

            return true;
        }
        #endregion Required FieldDataValue override helper implementations...
    }

    public class RadioButtonFieldDataValue : BaseCheckBoxRadioButtonFieldDataValue
    {
        #region Constructors...
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RadioButtonFieldDataValue()
        {
        }
        #endregion Constructors...
    }
    #endregion Checkbox field data value implementations...
}
