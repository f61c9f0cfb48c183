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
            get { return m_anmAutoNumberMethod == AutoNumberMethods.Segmented ? CustomFormatted : SequenceFormatted; }
        }
        public string SequentialCount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_intSequentialCount.ToString(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                int.TryParse(value, out m_intSequentialCount);
                // the text box keeps the leading characters and the digit width; its handler reads the count back
                txtAutoNumberSequentialValue.Text = SequenceFormatted;
            }
        }

        /// <summary>
        /// Held as an int behind the string CustomCount property, with the same 2,147,483,647
        /// ceiling.
        /// </summary>
        private int m_intCustomCount;
        public string CustomCount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_intCustomCount.ToString(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                int.TryParse(value, out m_intCustomCount);
                SetExampleNumber();
            }
        }

        private string m_strCustomPrefix;
        public string CustomPrefix {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strCustomPrefix; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                m_strCustomPrefix = value;
                txtAutoNumSec1.Text = value;
            }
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
            // a value control shows only beside the segment row that uses it
            foreach (Control ctl in new Control[] { txtAutoNumSec1, txtAutoNumSec4, cmbAutoNumSec2_Year, cmbAutoNumSec3_Month })
                ctl.Visible = false;

            ComboBox[] cmbTypes = { cmbAutoNumSec1, cmbAutoNumSec2, cmbAutoNumSec3, cmbAutoNumSec4 };
            for (int i = 0; i < m_nsiCustomNumber.Length; i++) {
                cmbTypes[i].Enabled = m_nsiCustomNumber[i].bEnabled;
                Control ctl = m_nsiCustomNumber[i].nsControl.ctlObject;
                if (ctl == null)
                    continue;
                ctl.Location = new System.Drawing.Point(m_nsiCustomNumber[i].nsControl.nLeft, m_nsiCustomNumber[i].nsControl.nTop);
                ctl.Enabled = m_nsiCustomNumber[i].bEnabled;
                ctl.Visible = true;
            }
        }

        /// <summary>
        /// Reads the values in the XML object and put those values back on the screen
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadSettings() {
            if (m_oSettingsManager == null) {
                PopulateControls(false);
                return;
            }

            // whether the numbering is the user's own or shared by all users is the user's choice
            m_atuApplyToUser = m_oSettingsManager.UserSettings.GetValue(XPATH_PARENT, "APPLYTO", "") == ApplyToUsers.CurrentUser.ToString()
                ? ApplyToUsers.CurrentUser : ApplyToUsers.AllUsers;
            m_oSettingsObject = m_atuApplyToUser == ApplyToUsers.CurrentUser
                ? (EldefenSettings)m_oSettingsManager.UserSettings : m_oSettingsManager.ApplicationSettings;
            PopulateControls(m_oSettingsObject.GetValue(XPATH_AUTONUM, "METHOD", null) != null);
        }

        /// <summary>
        /// Reads the class scope and saves that to the XML file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSettings() {
            if (m_oSettingsObject == null)
                return;

            m_oSettingsManager.UserSettings.SetValue(XPATH_PARENT, "APPLYTO", m_atuApplyToUser.ToString());
            m_oSettingsObject.SetValue(XPATH_AUTONUM, "ENABLED", m_bAutoNumberEnabled.ToString());
            m_oSettingsObject.SetValue(XPATH_AUTONUM, "METHOD", m_anmAutoNumberMethod.ToString());
            m_oSettingsObject.SetValue(XPATH_AUTONUM, "SEQUENTIAL", txtAutoNumberSequentialValue.Text);
            m_oSettingsObject.SetValue(XPATH_AUTONUM, "CUSTOMCOUNT", m_intCustomCount.ToString());
            m_oSettingsObject.SetValue(XPATH_AUTONUM, "DIGITS", txtAutoNumDigitSequence.Text);
            m_oSettingsObject.SetValue(XPATH_AUTONUM, "YEARFORMAT", m_yfCustomYear.ToString());
            m_oSettingsObject.SetValue(XPATH_AUTONUM, "MONTHFORMAT", m_mfCustomMonth.ToString());
            m_oSettingsObject.SetValue(XPATH_AUTONUM, "PREFIX1", txtAutoNumSec1.Text);
            m_oSettingsObject.SetValue(XPATH_AUTONUM, "PREFIX2", txtAutoNumSec4.Text);
            for (int i = 0; i < m_nsiCustomNumber.Length; i++) {
                m_oSettingsObject.SetValue(XPATH_AUTONUM, "SEGMENT" + (i + 1) + "ENABLED", m_nsiCustomNumber[i].bEnabled.ToString());
                m_oSettingsObject.SetValue(XPATH_AUTONUM, "SEGMENT" + (i + 1) + "TYPE", m_nsiCustomNumber[i].nsType.ToString());
            }

            m_oSettingsManager.UserSettings.SaveSettings();
            if (m_oSettingsObject != m_oSettingsManager.UserSettings)
                m_oSettingsObject.SaveSettings();
        }

        /// <summary>
        /// Populates the controls based on the XML file settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateControls() {
            pnlAutoFileNumberSettings.Enabled = m_bAutoNumberEnabled;
            label31.Enabled = txtAutoNumberSequentialValue.Enabled = m_anmAutoNumberMethod == AutoNumberMethods.Sequential;
            pnlAutoFileNumberOptions.Enabled = m_anmAutoNumberMethod == AutoNumberMethods.Segmented;
            CommonControlEvent_BuildCustomNumber(this, EventArgs.Empty);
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
            alaCheckBox[] cbSegments = { cbAutoNumSec1, cbAutoNumSec2, cbAutoNumSec3, cbAutoNumSec4 };
            ComboBox[] cmbTypes = { cmbAutoNumSec1, cmbAutoNumSec2, cmbAutoNumSec3, cmbAutoNumSec4 };
            // default mode: a prefix, the year and the month, then a three digit count
            NumberSegments[] nsDefaults = { NumberSegments.Prefix, NumberSegments.Year, NumberSegments.Month, NumberSegments.Day };

            AlaFunc<string, string, string> value = delegate(string strName, string strDefault) {
                return bSetValues ? m_oSettingsObject.GetValue(XPATH_AUTONUM, strName, strDefault) : strDefault;
            };
            bool bEnabled;
            YearFormats yf;
            MonthFormats mf;
            NumberSegments ns;

            bool.TryParse(value("ENABLED", "False"), out bEnabled);
            cbEnableAutoNumber.Checked = bEnabled;
            bool bSegmented = value("METHOD", "") == AutoNumberMethods.Segmented.ToString();
            rbAutoNumCustom.Checked = bSegmented;
            rbAutoNumSequential.Checked = !bSegmented;
            txtAutoNumberSequentialValue.Text = value("SEQUENTIAL", "00001");
            int.TryParse(value("CUSTOMCOUNT", "1"), out m_intCustomCount);
            txtAutoNumDigitSequence.Text = value("DIGITS", "3");
            cmbAutoNumSec2_Year.SelectedIndex = (int)(Enum.TryParse(value("YEARFORMAT", ""), out yf) ? yf : YearFormats.Long);
            cmbAutoNumSec3_Month.SelectedIndex = (int)(Enum.TryParse(value("MONTHFORMAT", ""), out mf) ? mf : MonthFormats.Digits);
            txtAutoNumSec1.Text = value("PREFIX1", "");
            txtAutoNumSec4.Text = value("PREFIX2", "");
            for (int i = 0; i < cbSegments.Length; i++) {
                bool.TryParse(value("SEGMENT" + (i + 1) + "ENABLED", (i < 3).ToString()), out bEnabled);
                cbSegments[i].Checked = bEnabled;
                cmbTypes[i].SelectedIndex = (int)(Enum.TryParse(value("SEGMENT" + (i + 1) + "TYPE", ""), out ns) ? ns : nsDefaults[i]);
            }

            rbApplyToOnlyMe.Checked = m_atuApplyToUser == ApplyToUsers.CurrentUser;
            rbApplyToAllUsers.Checked = m_atuApplyToUser == ApplyToUsers.AllUsers;
            CommonControlEvent_PopulateControls(this, EventArgs.Empty);
        }

        private string SequenceFormatted {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // the leading characters stay; the trailing digits are the count, kept at their width
                string strText = txtAutoNumberSequentialValue.Text;
                int nDigitsAt = strText.Length;
                while (nDigitsAt > 0 && strText[nDigitsAt - 1] >= '0' && strText[nDigitsAt - 1] <= '9')
                    nDigitsAt--;
                return strText.Substring(0, nDigitsAt) + m_intSequentialCount.ToString().PadLeft(strText.Length - nDigitsAt, '0');
            }
        }

        private string CustomFormatted {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                DateTime dtNow = DateTime.Now;
                System.Text.StringBuilder sbNumber = new System.Text.StringBuilder();
                foreach (NumberSegmentInfo nsi in m_nsiCustomNumber) {
                    if (!nsi.bEnabled)
                        continue;
                    switch (nsi.nsType) {
                        case NumberSegments.Prefix:
                            sbNumber.Append(nsi.strValue);
                            break;
                        case NumberSegments.Year:
                            sbNumber.Append(dtNow.ToString(m_yfCustomYear == YearFormats.Long ? "yyyy" : "yy"));
                            break;
                        case NumberSegments.Month:
                            sbNumber.Append(dtNow.ToString(m_mfCustomMonth == MonthFormats.Letters ? "MMMM" : m_mfCustomMonth == MonthFormats.Abbrev ? "MMM" : "MM"));
                            break;
                        case NumberSegments.Day:
                            sbNumber.Append(dtNow.ToString("dd"));
                            break;
                    }
                }
                int nDigits;
                int.TryParse(txtAutoNumDigitSequence.Text, out nDigits);
                return sbNumber.Append(m_intCustomCount.ToString().PadLeft(nDigits, '0')).ToString();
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
            string strNumber = CurrentNumber;
            lblAutoNumExample.Text = strNumber;
            return strNumber;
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
            alaCheckBox[] cbSegments = { cbAutoNumSec1, cbAutoNumSec2, cbAutoNumSec3, cbAutoNumSec4 };
            ComboBox[] cmbTypes = { cmbAutoNumSec1, cmbAutoNumSec2, cmbAutoNumSec3, cmbAutoNumSec4 };
            int nPrefix = 0;
            bool bYearPlaced = false, bMonthPlaced = false;

            // the prefix text boxes go to the prefix rows in order; the year and month formats sit
            // beside the first row of their kind
            for (int i = 0; i < m_nsiCustomNumber.Length; i++) {
                Control ctlValue = null;
                m_nsiCustomNumber[i].nPosition = i + 1;
                m_nsiCustomNumber[i].bEnabled = cbSegments[i].Checked;
                m_nsiCustomNumber[i].nsType = (NumberSegments)cmbTypes[i].SelectedIndex;
                switch (m_nsiCustomNumber[i].nsType) {
                    case NumberSegments.Prefix:
                        ctlValue = nPrefix < m_controlArray.Length ? m_controlArray[nPrefix++] : null;
                        break;
                    case NumberSegments.Year:
                        ctlValue = bYearPlaced ? null : cmbAutoNumSec2_Year;
                        bYearPlaced = true;
                        break;
                    case NumberSegments.Month:
                        ctlValue = bMonthPlaced ? null : cmbAutoNumSec3_Month;
                        bMonthPlaced = true;
                        break;
                }
                m_nsiCustomNumber[i].nsControl.ctlObject = ctlValue;
                m_nsiCustomNumber[i].nsControl.nTop = cmbTypes[i].Top;
                m_nsiCustomNumber[i].nsControl.nLeft = cmbTypes[i].Right + 8;
                m_nsiCustomNumber[i].strValue = ctlValue is TextBox ? ctlValue.Text : null;
            }

            PositionSegmentControls();
            SetExampleNumber();
        }

        /// <summary>
        /// Populates the controls in accordance to what the user wants to see
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CommonControlEvent_PopulateControls(object sender, EventArgs e) {
            m_bAutoNumberEnabled = cbEnableAutoNumber.Checked;
            m_anmAutoNumberMethod = rbAutoNumCustom.Checked ? AutoNumberMethods.Segmented : AutoNumberMethods.Sequential;
            PopulateControls();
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
            for (int i = 0; i < m_nsiCustomNumber.Length; i++) {
                if (m_nsiCustomNumber[i].nsControl.ctlObject is TextBox)
                    m_nsiCustomNumber[i].strValue = m_nsiCustomNumber[i].nsControl.ctlObject.Text;
            }
            SetExampleNumber();
        }

        // enables and disbales certain controls
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbApplyToOnlyMe_CheckedChanged(object sender, EventArgs e) {
            ApplyToUsers atu = rbApplyToOnlyMe.Checked ? ApplyToUsers.CurrentUser : ApplyToUsers.AllUsers;
            if (atu == m_atuApplyToUser)
                return;
            m_atuApplyToUser = atu;
            if (m_oSettingsManager == null)
                return;

            // the numbering of the chosen users is shown when they have one; else the shown one is kept
            // and is saved for them
            m_oSettingsObject = atu == ApplyToUsers.CurrentUser
                ? (EldefenSettings)m_oSettingsManager.UserSettings : m_oSettingsManager.ApplicationSettings;
            if (m_oSettingsObject.GetValue(XPATH_AUTONUM, "METHOD", null) != null)
                PopulateControls(true);
        }

        /// <summary>
        /// Event which updates the Auto-File Number sequence and example number
        /// accordingly when user selects the Year
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmbAutoNumSec2_Year_SelectedIndexChanged(object sender, EventArgs e) {
            m_yfCustomYear = (YearFormats)Math.Max(0, cmbAutoNumSec2_Year.SelectedIndex);
            SetExampleNumber();
        }

        /// <summary>
        /// Event which updates the Auto-File Number sequence and example number
        /// accordingly when user selects the Month
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmbAutoNumSec3_Month_SelectedIndexChanged(object sender, EventArgs e) {
            m_mfCustomMonth = (MonthFormats)Math.Max(0, cmbAutoNumSec3_Month.SelectedIndex);
            SetExampleNumber();
        }

        /// <summary>
        /// Upon changing the leading chars of the sequential number the appraisal file
        /// number example display is auto refreshed for an accurate example display
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtAutoNumberSequentialValue_TextChanged(object sender, EventArgs e) {
            string strText = txtAutoNumberSequentialValue.Text;
            int nDigitsAt = strText.Length;
            while (nDigitsAt > 0 && strText[nDigitsAt - 1] >= '0' && strText[nDigitsAt - 1] <= '9')
                nDigitsAt--;
            int.TryParse(strText.Substring(nDigitsAt), out m_intSequentialCount);
            SetExampleNumber();
        }

        /// <summary>
        /// Upon changing the prefix of the custom number the appraisal file
        /// number example display is auto refreshed for an accurate example display
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtAutoNumSec1_TextChanged(object sender, EventArgs e) {
            m_strCustomPrefix = txtAutoNumSec1.Text;
            CommonControlEvent_SetExampleNumber(sender, e);
        }

        /// <summary>
        /// Upon changing the number of spaces alloted for the number portion of a
        /// custom formatted number, the appraisal file number will 'sample' a resulting
        /// number to show any changes immediately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtAutoNumDigitSequence_TextChanged(object sender, EventArgs e) {
            SetExampleNumber();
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
            if (!m_bAutoNumberEnabled)
                return string.Empty;

            // the number shown is the one handed out; the count then moves on to the next
            string strNumber = CurrentNumber;
            if (m_anmAutoNumberMethod == AutoNumberMethods.Segmented) {
                m_intCustomCount++;
                SetExampleNumber();
            }
            else {
                m_intSequentialCount++;
                txtAutoNumberSequentialValue.Text = SequenceFormatted;
            }
            return strNumber;
        }

        /// <summary>
        /// This method will save the settings from the screen to the XML file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save() {
            SaveSettings();
        }
        #endregion

        #region Constructors
        /// <summary>
        /// With this constructor no SettingsManager is supplied, so per the class remarks
        /// Initialize must be called before the control is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoFileNumberControl() {
            XPATH_PARENT = "FILENUMBERING";
            XPATH_AUTONUM = "AUTOFILENUMBER";
            m_nsiCustomNumber = new NumberSegmentInfo[4];
            InitializeComponent();
            m_controlArray = new Control[] { txtAutoNumSec1, txtAutoNumSec4 };
            ReadSettings();
        }

        /// <summary>
        /// Takes the SettingsManager at construction, the same argument Initialize accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoFileNumberControl(SettingsManager settingsManager) : this() {
            Initialize(settingsManager);
        }

        /// <summary>
        /// Step 2 of the class remarks: call after the control is placed on its group control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize(SettingsManager settingsManager) {
            m_oSettingsManager = settingsManager;
            ReadSettings();
        }
        #endregion

        #region Object Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.components = new Container();
            this.autoFileNumberControlBindingSource = new BindingSource(this.components);
            this.cbEnableAutoNumber = new alaCheckBox();
            this.pnlAutoFileNumberSettings = new Panel();
            this.lblApplySettingsTo = new Label();
            this.rbpApplyNumberingOptionsTo = new RadioButtonPanel();
            this.rbApplyToAllUsers = new RadioButton();
            this.rbApplyToOnlyMe = new RadioButton();
            this.rbpAutoFileNumberMethod = new RadioButtonPanel();
            this.rbAutoNumSequential = new RadioButton();
            this.rbAutoNumCustom = new RadioButton();
            this.label31 = new Label();
            this.txtAutoNumberSequentialValue = new TextBox();
            this.pnlAutoFileNumberOptions = new Panel();
            this.cbAutoNumSec1 = new alaCheckBox();
            this.cbAutoNumSec2 = new alaCheckBox();
            this.cbAutoNumSec3 = new alaCheckBox();
            this.cbAutoNumSec4 = new alaCheckBox();
            this.cmbAutoNumSec1 = new ComboBox();
            this.cmbAutoNumSec2 = new ComboBox();
            this.cmbAutoNumSec3 = new ComboBox();
            this.cmbAutoNumSec4 = new ComboBox();
            this.txtAutoNumSec1 = new TextBox();
            this.txtAutoNumSec4 = new TextBox();
            this.cmbAutoNumSec2_Year = new ComboBox();
            this.cmbAutoNumSec3_Month = new ComboBox();
            this.label24 = new Label();
            this.txtAutoNumDigitSequence = new TextBox();
            this.label22 = new Label();
            this.lblAutoNumExample = new Label();
            this.SuspendLayout();

            this.cbEnableAutoNumber.Location = new System.Drawing.Point(8, 8);
            this.cbEnableAutoNumber.Size = new System.Drawing.Size(300, 20);
            this.cbEnableAutoNumber.Text = "Enable auto file numbering";

            this.lblApplySettingsTo.Location = new System.Drawing.Point(0, 6);
            this.lblApplySettingsTo.Size = new System.Drawing.Size(140, 16);
            this.lblApplySettingsTo.Text = "Apply these settings to:";
            this.rbApplyToAllUsers.Location = new System.Drawing.Point(0, 2);
            this.rbApplyToAllUsers.Size = new System.Drawing.Size(90, 20);
            this.rbApplyToAllUsers.Text = "All users";
            this.rbApplyToOnlyMe.Location = new System.Drawing.Point(100, 2);
            this.rbApplyToOnlyMe.Size = new System.Drawing.Size(90, 20);
            this.rbApplyToOnlyMe.Text = "Only me";
            this.rbpApplyNumberingOptionsTo.Location = new System.Drawing.Point(150, 2);
            this.rbpApplyNumberingOptionsTo.Size = new System.Drawing.Size(260, 24);
            this.rbpApplyNumberingOptionsTo.Controls.Add(this.rbApplyToAllUsers);
            this.rbpApplyNumberingOptionsTo.Controls.Add(this.rbApplyToOnlyMe);

            this.rbAutoNumSequential.Location = new System.Drawing.Point(0, 2);
            this.rbAutoNumSequential.Size = new System.Drawing.Size(100, 20);
            this.rbAutoNumSequential.Text = "Sequential";
            this.rbAutoNumCustom.Location = new System.Drawing.Point(110, 2);
            this.rbAutoNumCustom.Size = new System.Drawing.Size(100, 20);
            this.rbAutoNumCustom.Text = "Custom";
            this.rbpAutoFileNumberMethod.Location = new System.Drawing.Point(0, 30);
            this.rbpAutoFileNumberMethod.Size = new System.Drawing.Size(410, 24);
            this.rbpAutoFileNumberMethod.Controls.Add(this.rbAutoNumSequential);
            this.rbpAutoFileNumberMethod.Controls.Add(this.rbAutoNumCustom);

            this.label31.Location = new System.Drawing.Point(0, 63);
            this.label31.Size = new System.Drawing.Size(140, 16);
            this.label31.Text = "Next file number:";
            this.txtAutoNumberSequentialValue.Location = new System.Drawing.Point(150, 60);
            this.txtAutoNumberSequentialValue.Size = new System.Drawing.Size(130, 20);

            alaCheckBox[] cbSegments = { this.cbAutoNumSec1, this.cbAutoNumSec2, this.cbAutoNumSec3, this.cbAutoNumSec4 };
            ComboBox[] cmbTypes = { this.cmbAutoNumSec1, this.cmbAutoNumSec2, this.cmbAutoNumSec3, this.cmbAutoNumSec4 };
            for (int i = 0; i < cbSegments.Length; i++) {
                cbSegments[i].Location = new System.Drawing.Point(0, 26 * i + 3);
                cbSegments[i].Size = new System.Drawing.Size(85, 20);
                cbSegments[i].Text = "Part " + (i + 1);
                cmbTypes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                cmbTypes[i].Location = new System.Drawing.Point(90, 26 * i);
                cmbTypes[i].Size = new System.Drawing.Size(90, 21);
                cmbTypes[i].Items.AddRange(new object[] { "Prefix", "Year", "Month", "Day" });
                this.pnlAutoFileNumberOptions.Controls.Add(cbSegments[i]);
                this.pnlAutoFileNumberOptions.Controls.Add(cmbTypes[i]);
            }
            this.txtAutoNumSec1.Size = new System.Drawing.Size(120, 20);
            this.txtAutoNumSec4.Size = new System.Drawing.Size(120, 20);
            this.cmbAutoNumSec2_Year.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAutoNumSec2_Year.Size = new System.Drawing.Size(120, 21);
            this.cmbAutoNumSec2_Year.Items.AddRange(new object[] { "Short (yy)", "Long (yyyy)" });
            this.cmbAutoNumSec3_Month.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAutoNumSec3_Month.Size = new System.Drawing.Size(120, 21);
            this.cmbAutoNumSec3_Month.Items.AddRange(new object[] { "Digits (MM)", "Name (MMMM)", "Abbreviated (MMM)" });
            this.label24.Location = new System.Drawing.Point(0, 111);
            this.label24.Size = new System.Drawing.Size(140, 16);
            this.label24.Text = "Digits of the count:";
            this.txtAutoNumDigitSequence.Location = new System.Drawing.Point(150, 108);
            this.txtAutoNumDigitSequence.Size = new System.Drawing.Size(40, 20);
            this.pnlAutoFileNumberOptions.Controls.AddRange(new Control[] {
                this.txtAutoNumSec1, this.txtAutoNumSec4, this.cmbAutoNumSec2_Year, this.cmbAutoNumSec3_Month,
                this.label24, this.txtAutoNumDigitSequence });
            this.pnlAutoFileNumberOptions.Location = new System.Drawing.Point(0, 90);
            this.pnlAutoFileNumberOptions.Size = new System.Drawing.Size(410, 135);

            this.label22.Location = new System.Drawing.Point(0, 233);
            this.label22.Size = new System.Drawing.Size(140, 16);
            this.label22.Text = "Example:";
            this.lblAutoNumExample.Location = new System.Drawing.Point(150, 233);
            this.lblAutoNumExample.Size = new System.Drawing.Size(260, 16);
            this.lblAutoNumExample.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);

            this.pnlAutoFileNumberSettings.Location = new System.Drawing.Point(8, 34);
            this.pnlAutoFileNumberSettings.Size = new System.Drawing.Size(414, 256);
            this.pnlAutoFileNumberSettings.Controls.AddRange(new Control[] {
                this.lblApplySettingsTo, this.rbpApplyNumberingOptionsTo, this.rbpAutoFileNumberMethod,
                this.label31, this.txtAutoNumberSequentialValue, this.pnlAutoFileNumberOptions,
                this.label22, this.lblAutoNumExample });

            this.Controls.Add(this.cbEnableAutoNumber);
            this.Controls.Add(this.pnlAutoFileNumberSettings);
            this.Name = "AutoFileNumberControl";
            this.Size = new System.Drawing.Size(430, 296);

            this.cbEnableAutoNumber.CheckedChanged += new EventHandler(this.CommonControlEvent_PopulateControls);
            this.rbAutoNumCustom.CheckedChanged += new EventHandler(this.CommonControlEvent_PopulateControls);
            this.rbApplyToOnlyMe.CheckedChanged += new EventHandler(this.rbApplyToOnlyMe_CheckedChanged);
            for (int i = 0; i < cbSegments.Length; i++) {
                cbSegments[i].CheckedChanged += new EventHandler(this.CommonControlEvent_BuildCustomNumber);
                cmbTypes[i].SelectedIndexChanged += new EventHandler(this.CommonControlEvent_BuildCustomNumber);
            }
            this.txtAutoNumberSequentialValue.TextChanged += new EventHandler(this.txtAutoNumberSequentialValue_TextChanged);
            this.txtAutoNumSec1.TextChanged += new EventHandler(this.txtAutoNumSec1_TextChanged);
            this.txtAutoNumSec4.TextChanged += new EventHandler(this.CommonControlEvent_SetExampleNumber);
            this.cmbAutoNumSec2_Year.SelectedIndexChanged += new EventHandler(this.cmbAutoNumSec2_Year_SelectedIndexChanged);
            this.cmbAutoNumSec3_Month.SelectedIndexChanged += new EventHandler(this.cmbAutoNumSec3_Month_SelectedIndexChanged);
            this.txtAutoNumDigitSequence.TextChanged += new EventHandler(this.txtAutoNumDigitSequence_TextChanged);
            this.ResumeLayout(false);
        }

        #region Properties
        public bool AutoNumberEnabled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return m_bAutoNumberEnabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                cbEnableAutoNumber.Checked = value;
            }
        }

        public ApplyToUsers ApplyNumberingOptionsTo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return m_atuApplyToUser;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                rbApplyToOnlyMe.Checked = value == ApplyToUsers.CurrentUser;
                rbApplyToAllUsers.Checked = value == ApplyToUsers.AllUsers;
            }
        }

        public AutoNumberMethods AutoNumberMethod {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return m_anmAutoNumberMethod;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                rbAutoNumCustom.Checked = value == AutoNumberMethods.Segmented;
                rbAutoNumSequential.Checked = value == AutoNumberMethods.Sequential;
            }
        }
        #endregion
        #endregion
    }
}
