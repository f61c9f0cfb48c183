using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using eldefen.Common.Library;
using eldefen.Common.Controls;
using eldefen.Appraisal.Library.Properties;

namespace eldefen.Appraisal.Library.Controls {
    /// <summary>
    /// Every public accessor is a property or method of this control, so a host reads the chosen
    /// settings without touching the child controls.
    /// </summary>
    public class AutoFileNumberControl : UserControl {
        /// <summary>
        /// Manages the screen controls related to the Auto File Number process
        /// </summary>
        /// <remarks>
        /// This has been broken into a separate class so any TotalView file
        /// can host this GUI object.
        /// 
        /// It is simple in do it yourself.
        ///     1) Set a Borderstyle on your group control.
        ///     2) Drag and drop the control on the group control and call Initialize()
        ///     3) Call method IncrementNumber() as appropriate to return the latest number
        ///     4) Save() before the user closes the file.
        /// </remarks>
        private string XPATH_PARENT;
        private string XPATH_AUTONUM;

        // what user levels will this settings apply
        public enum ApplyToUsers {
            /// <summary>
            /// AllUsers is the first member and so equals 0, which is also the value an unassigned
            /// ApplyToUsers field such as m_atuApplyToUser holds.
            /// </summary>
            AllUsers,
            CurrentUser
        }
        // auto number methods
        public enum AutoNumberMethods {
            /// <summary>
            /// Sequential equals 0, so an unassigned AutoNumberMethods field reads as Sequential,
            /// not Segmented.
            /// </summary>
            Sequential,
            Segmented
        }

        // segment types
        private enum NumberSegments {
            /// <summary>
            /// None is pinned to -1 so Prefix, Year, Month and Day take 0 to 3 and None stays
            /// outside any zero-based index. A default NumberSegments is 0, which is Prefix, not
            /// None, so a fresh NumberSegmentInfo reads as a prefix segment unless nsType is set.
            /// </summary>
            None = -1,
            Prefix,     // user text for this segment
            Year,       // added year at this position
            Month,      // added by month at this position
            Day         // added by day at this position
        }
        // year formats
        private enum YearFormats {
            /// <summary>
            /// Short equals 0 and is the value an unassigned m_yfCustomYear holds.
            /// </summary>
            Short,
            Long
        }
        // month formats
        private enum MonthFormats {
            /// <summary>
            /// Digits equals 0 and is the value an unassigned m_mfCustomMonth holds.
            /// </summary>
            Digits,
            Letters,
            Abbrev
        }
        // this object manages the number segments controls
        private struct NumberSegmentControl {
            // pointer to the combobox
            public Control ctlObject;
            // object location
            public int nTop;
            /// <summary>
            /// Top and left are stored beside the control reference, so a copy of this struct keeps
            /// its own position values while still pointing at the same control.
            /// </summary>
            public int nLeft;
        }
        // holds each position
        private struct NumberSegmentInfo {
            /// <summary>
            /// Every field here defaults to 0, false or null, so an unfilled entry has position 0,
            /// is disabled, has type Prefix and has no control and no text.
            /// </summary>
            public int nPosition;
            public bool bEnabled;
            public NumberSegments nsType;
            /// <summary>
            /// Nested struct, so assigning a NumberSegmentInfo copies the stored top and left along
            /// with it.
            /// </summary>
            public NumberSegmentControl nsControl;
            public string strValue;
        }

        // settings manager
        private SettingsManager m_oSettingsManager;
        private EldefenSettings m_oSettingsObject;

        // screen objects
        private bool m_bAutoNumberEnabled;
        private ApplyToUsers m_atuApplyToUser;
        private AutoNumberMethods m_anmAutoNumberMethod;
        private Control[] m_controlArray;

        /// <summary>
        /// The count is held as an int while SequentialCount exposes it as a string, so it cannot
        /// go above 2,147,483,647.
        /// </summary>
        private int m_intSequentialCount;
        public string CurrentNumber {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public string SequentialCount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Held as an int behind the string CustomCount property, with the same 2,147,483,647
        /// ceiling.
        /// </summary>
        private int m_intCustomCount;
        public string CustomCount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private string m_strCustomPrefix;
        public string CustomPrefix {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private YearFormats m_yfCustomYear;
        private MonthFormats m_mfCustomMonth;
        /// <summary>
        /// NumberSegmentInfo is a struct, so a change must be written through the array index.
        /// Changing a local copy of an element leaves the array unchanged.
        /// </summary>
        private NumberSegmentInfo[] m_nsiCustomNumber;

        private IContainer components;
        private alaCheckBox cbEnableAutoNumber;
        private RadioButtonPanel rbpAutoFileNumberMethod;
        private TextBox txtAutoNumberSequentialValue;
        private RadioButton rbAutoNumCustom;
        private RadioButton rbAutoNumSequential;
        private Label label31;
        private Panel pnlAutoFileNumberSettings;
        private Label lblApplySettingsTo;
        private Panel pnlAutoFileNumberOptions;
        private ComboBox cmbAutoNumSec3_Month;
        private ComboBox cmbAutoNumSec2_Year;
        private BindingSource autoFileNumberControlBindingSource;
        private ComboBox cmbAutoNumSec2;
        private alaCheckBox cbAutoNumSec2;
        private Label label24;
        private TextBox txtAutoNumDigitSequence;
        private TextBox txtAutoNumSec4;
        private ComboBox cmbAutoNumSec4;
        private alaCheckBox cbAutoNumSec4;
        private ComboBox cmbAutoNumSec3;
        private alaCheckBox cbAutoNumSec3;
        private TextBox txtAutoNumSec1;
        private ComboBox cmbAutoNumSec1;
        private alaCheckBox cbAutoNumSec1;
        private Label lblAutoNumExample;
        private Label label22;
        private RadioButtonPanel rbpApplyNumberingOptionsTo;
        private RadioButton rbApplyToOnlyMe;
        private RadioButton rbApplyToAllUsers;

        #region Private Methods
        /// <summary>
        /// Uses the rules to determine were the module will live on the tab window
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PositionSegmentControls() {
        }

        /// <summary>
        /// Reads the values in the XML object and put those values back on the screen
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadSettings() {
        }

        /// <summary>
        /// Reads the class scope and saves that to the XML file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSettings() {
        }

        /// <summary>
        /// Populates the controls based on the XML file settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateControls() {
        }

        /// <summary>
        /// Populates the controls with default values.
        /// </summary>
        /// <param name="bSetValues">
        /// true - reads the XML strings into the screen controls
        /// false - sets the screen controls into default mode
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateControls(bool bSetValues) {
        }

        private string SequenceFormatted {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        private string CustomFormatted {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        /// <summary>
        /// Reads the user's settings and sets the text control with that value
        /// </summary>
        /// <returns>
        /// A string with the text in the Current Control Control
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SetExampleNumber() {
            return null;
        }
        #endregion

        #region Events
        /// <summary>
        /// Called whenever a control on this window changes and the auto number object should be rebuilt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CommonControlEvent_BuildCustomNumber(object sender, EventArgs e) {
        }

        /// <summary>
        /// Populates the controls in accordance to what the user wants to see
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CommonControlEvent_PopulateControls(object sender, EventArgs e) {
        }

        /// <summary>
        /// This method will read current values from the screen controls and popiulate the "current"
        /// number control setting. It ensures that we always get the latest displayed.
        /// </summary>
        /// <remarks>
        /// Most common occurrence is when the user wants to see how their number will
        /// appear prior to saving it
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CommonControlEvent_SetExampleNumber(object sender, EventArgs e) {
        }

        // enables and disbales certain controls
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbApplyToOnlyMe_CheckedChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Event which updates the Auto-File Number sequence and example number
        /// accordingly when user selects the Year
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmbAutoNumSec2_Year_SelectedIndexChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Event which updates the Auto-File Number sequence and example number
        /// accordingly when user selects the Month
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmbAutoNumSec3_Month_SelectedIndexChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Upon changing the leading chars of the sequential number the appraisal file
        /// number example display is auto refreshed for an accurate example display
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtAutoNumberSequentialValue_TextChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Upon changing the prefix of the custom number the appraisal file
        /// number example display is auto refreshed for an accurate example display
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtAutoNumSec1_TextChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Upon changing the number of spaces alloted for the number portion of a
        /// custom formatted number, the appraisal file number will 'sample' a resulting
        /// number to show any changes immediately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtAutoNumDigitSequence_TextChanged(object sender, EventArgs e) {
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Public function to call the auto file number counter and advance the
        /// sequential or segmented number with the appropriate characters
        /// </summary>
        /// <returns>
        /// The newly incremented number for the sequential or segmented numbers
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string IncrementNumber() {
            return null;
        }

        /// <summary>
        /// This method will save the settings from the screen to the XML file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save() {
        }
        #endregion

        #region Constructors
        /// <summary>
        /// With this constructor no SettingsManager is supplied, so per the class remarks
        /// Initialize must be called before the control is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoFileNumberControl() {
        }

        /// <summary>
        /// Takes the SettingsManager at construction, the same argument Initialize accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoFileNumberControl(SettingsManager settingsManager) {
        }

        /// <summary>
        /// Step 2 of the class remarks: call after the control is placed on its group control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize(SettingsManager settingsManager) {
        }
        #endregion

        #region Object Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
        }

        #region Properties
        public bool AutoNumberEnabled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
            }
        }

        public ApplyToUsers ApplyNumberingOptionsTo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ApplyToUsers.AllUsers;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
            }
        }

        public AutoNumberMethods AutoNumberMethod {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return AutoNumberMethods.Sequential;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
            }
        }
        #endregion
        #endregion
    }
}
