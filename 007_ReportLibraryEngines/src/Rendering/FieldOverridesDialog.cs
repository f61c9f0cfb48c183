using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.DataValues;
using ReportLibrary.Engines.Reporting;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>
    /// A form for viewing a field/fields' override attributes and setting custom right-click
    /// overrides to them.
    /// </summary>
    public class FieldOverridesDialog : Form
    {
        #region CONSTANTS

        // Redundant, but played it safe
        // Just a precaution for when the list of items is sorted differently than
        // than the RoundNumberMode enum

        private const int ROUNDMODE_MIXED = 8;
        #endregion

        #region ENUMS

        // Hack to handle inconsistent indices in this dialog that is due to preventing selected index change events
        // from firing every time this data but w/e
        private const int ALIGNMODE_MIXED = 4;
        // Masks allowing us to distinguish which attributes have been overridden via the dialog
        // This is necessary since we need to ignore any attributes that DIDN'T change and leave
        // them at their original values
        private enum OverrideAttributes
        {
            ReadOnly            = 1 << 0,   // 0001
            HideOnPrinter       = 1 << 1,   // 0010
            EnterSkip           = 1 << 2,   // 0100
            Locked              = 1 << 3,   // 1000
            /// <summary>
            /// Each flag holds its own bit, so these combine with bitwise OR and are tested with
            /// AND.
            /// </summary>
            NoCalc              = 1 << 4,   
            Alignment           = 1 << 5,   
            NumbersOnly         = 1 << 6,   
            Digits              = 1 << 7,   
            ShowCommas          = 1 << 8,
            LeadingPlusMinus    = 1 << 9,    
            RoundByFives        = 1 << 10,
            Rounding            = 1 << 11,
            /// <summary>
            /// All is every flag above ORed together; a new attribute flag must be added here too,
            /// or All will not cover it.
            /// </summary>
            All                 = Locked | LeadingPlusMinus | ShowCommas | Digits | NumbersOnly | Alignment |
                                  NoCalc | EnterSkip | HideOnPrinter | ReadOnly | RoundByFives | Rounding
        }

        /// <summary>
        /// Each value is the rounding step itself, for example ByFiftys rounds to multiples of 50.
        /// </summary>
        private enum RoundNumberMode
        {
            None = 0,
            ByFives = 5,
            ByTens = 10,
            ByFiftys = 50,
            ByHundreds = 100,
            ByFiveHundreds = 500,
            ByThousands = 1000,
        }
        #endregion

        #region STRUCT
        /// <summary>
        /// One flag per attribute, set when the selected fields hold different values for it, so
        /// the matching control can show a mixed state.
        /// </summary>
        private struct MixedAttributes
        {
            public bool ReadOnly;
            public bool HideOnPrinter;
            public bool EnterSkip;
            public bool Locked;
            public bool NoCalc;
            public bool Alignment;
            public bool NumbersOnly;
            public bool Digits;
            public bool ShowCommas;
            public bool LeadingPlusMinus;
            public bool RoundByFive;
            public bool Rounding;
        }
        #endregion

        #region MEMBER VARIABLES

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.CheckBox m_chkReadOnly;
        private System.Windows.Forms.CheckBox m_chkNonPrinting;
        private System.Windows.Forms.CheckBox m_chkSkippedByEnter;
        private System.Windows.Forms.CheckBox m_chkNoCalc;
        private System.Windows.Forms.CheckBox m_chkNumbersOnly;
        private System.Windows.Forms.CheckBox m_chkTwoDecimal;
        private System.Windows.Forms.CheckBox m_chkShowCommas;
        private System.Windows.Forms.CheckBox m_chkLeadingSign;
        private System.Windows.Forms.CheckBox m_chkLocked;
        private System.Windows.Forms.ComboBox m_cbxAlignment;
        private System.Windows.Forms.ComboBox m_cbxRounding;
        private System.Windows.Forms.CheckBox m_chkRoundByFive;
        private System.Windows.Forms.Button m_btnReset;

        /// <summary>
        /// True while controls are filled from the fields, so the change handlers can tell these
        /// changes apart from user edits.
        /// </summary>
        private bool m_bIsLoading;
        private bool m_bIsReset;
        /// <summary>
        /// The ReportEngine that the form Fields belong to
        /// </summary>
        private ReportEngine m_Engine;

        /// <summary>
        /// <para>The Field that determines all of the default values of the controls on the form.</para> 
        /// <para>If only one field is selected then this field takes on that field's value</para>
        /// </summary>
        private BaseFieldCommand m_Field;
        /// <summary>
        /// The override values that are a result of loading this form.  If any of the form's values
        /// don't change then the original values are unaltered.
        /// </summary>
        private FieldOverrides m_ManualOverrides;
        /// <summary>
        /// Fields chosen when the dialog is opened for a group of fields.
        /// </summary>
        private List<BaseCommand> m_SelectedFields;
        /// <summary>
        /// The full list of Field Overrides that belongs to the containing engine
        /// </summary>
        private List<FieldOverrides> m_Overrides;
        private MixedAttributes m_MixedAttributes;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }

        #region PROPERTIES

        public bool IsLoading
        {
            get{ return false; }
            set{}
        }

        public ReportEngine Engine
        {
            get{ return null; }
            set{}
        }

        public BaseFieldCommand Field
        {
            get{ return null; }
            set{}
        }

        public bool IsReset
        {
            get{ return false;}
            set {}
        }

        public FieldOverrides ManualOverrides
        {
            get{ return null; }
            set{}
        }
        #endregion

        #region LOCAL DEFINED METHODS
        /// <summary>
        /// Opens the dialog for several selected fields; attributes they disagree on are shown as
        /// mixed.
        /// </summary>
        public FieldOverridesDialog(List<BaseCommand> a_SelectedFields)
        {
        }

        /// <summary>
        /// Opens the dialog for one field, whose values fill the controls.
        /// </summary>
        public FieldOverridesDialog(BaseFieldCommand a_Field)
        {
        }

        private void m_chkReadOnly_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void m_chkNonPrinting_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void m_chkSkippedByEnter_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void m_chkNoCalc_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void m_chkNumbersOnly_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void m_chkTwoDecimal_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void m_chkShowCommas_CheckedChanged(object sender, EventArgs e)
        {
        }
        
        private void m_chkLeadingSign_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void m_chkNoTransferIn_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void m_lbxAlignment_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void m_lbxRounding_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void m_chkRoundByFive_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies only the attributes changed in the dialog, so values left untouched stay as they
        /// were on each field.
        /// </summary>
        private void m_btnOK_Click(object sender, EventArgs e)
        {
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
        }

        private bool LoadFormValuesFromFields()
        {
            return false;
        }

        private void Initialize()
        {
        }

        private void Initialize(BaseFieldCommand a_Field)
        {
        }

        private void RealignForm(bool a_bSelectRegion)
        {
        }

        private void RealignForm()
        {
        }

        private void LoadFormValues()
        {
        }

        /// <summary>
        /// Loads form values by copying overrides from single selected field
        /// </summary>
        public void LoadFormValuesFromField()
        {
        }

        private void LoadFormValuesFromOverrides()
        {
        }

        /// <summary>
        /// Turns a rounding list index into rounding values on the given override.
        /// </summary>
        private void SetRoundNumberValues(int a_iSelectedIndex, FieldOverrides oOverride)
        {
        }

        private void SetRoundNumberValues(int a_iSelectedIndex)
        {
        }

        /// <summary>
        /// Set rounding List selected index programmatically to not fire off selected index changed
        /// event
        /// </summary>
        /// <param name="a_iRoundingValue">RoundNumberMode</param>
        /// <param name="a_bRoundByFives">TRUE if rounding by under 5, FALSE otherwise</param>
        /// <param name="a_bRoundWhole">TRUE if rounding by 5 or up, FALSE otherwise</param> 
        private int SetRoundingListSelectedIndex(int a_iRoundingValue, bool a_bRoundByFives, bool a_bRoundWhole)
        {
            return 0;
        }

        /// <summary>
        /// Puts the controls back to their default values and marks the dialog as reset.
        /// </summary>
        private void m_btnReset_Click(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
