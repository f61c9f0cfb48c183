/*
 * Defines the base of the report command tree: each command holds ordered child commands, named
 * member values stored as ScriptParts, a box in page coordinates, and links to its page, form and
 * report engine. XmlNodeToCommand builds a command and its whole subtree from XML by creating,
 * validating, attaching and then recursing into child elements. CommandToXmlNode writes a command
 * back out as XML attributes. The typed CalculateMemberValue* getters look up a stored part and
 * let ParentReportEngine evaluate it, then convert the result. The SetMemberValue* setters,
 * AddSubCommand and SetSelected record what changed in ChangeType, and ResetChangedValues clears
 * it again. Hit testing, selection and per-user and per-device data complete the shared behaviour
 * that subclasses refine through virtual hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using eldefen.Common;
using eldefen.Common.Controls;
using static eldefen.Common.Library.Logging;
using eldefen.Common.UI;
using ReportLibrary.Engines.Reporting.ScriptParts;
using ReportLibrary.Engines.Reporting.WinGDI;
using ReportLibrary.Utilities;

namespace ReportLibrary.Engines.Reporting.Commands
{
    public abstract partial class BaseCommand
    {
        /// <summary>
        /// Values rise with the weight of a change, and Changed only tests for anything above Null.
        /// The enum is not a flags type, yet the code combines members with |, so the stored value
        /// can be a mix: StateFlags (30) | Value (50) gives 62, which matches no named member but
        /// still counts as changed.
        /// </summary>
        public enum ChangeTypes
        {
            Null = 0,
            FocusChanged = 10,
            Selected = 20,
            StateFlags = 30,
            Undo = 40,
            Value = 50,
            Member = 60,
            QuickDraw = 65,
            Redraw = 70,
            Full = 1000,
            CacheRefresh = 2000
        }

        public enum RenderFlag
        {
            DrawFull,
            DrawDirty,
            DrawChanged,
            DrawInRect
        };

        /// <summary>
        /// One shared, initially empty list that the base AllowedSubCommandTypes returns for every
        /// command type that does not override it. All callers get the same instance, so adding to
        /// it would change the answer for all of them.
        /// </summary>
        protected static ThreadSafeList<System.Type> sm_EmptyArrayList
            = new ThreadSafeList<Type>();

        private static object sm_ReportEngineCommandTypesLock = new object();
        private static Hashtable sm_ReportEngineCommandTypes;

        /// <summary>
        /// Both collections stay null until they are assigned through SubCommandLayers and
        /// ChangedCommands; unlike the sub-command lists below, the constructor does not create
        /// them.
        /// </summary>
        private SubCommandCollection<BaseCommand> m_SubCommandLayers;
        private SubCommandCollection<BaseCommand> m_ChangedCommands;
        private int m_iIndexInParent;
        private ReportEngine m_ParentReportEngine;
        private bool m_bTriedParentForm;
        private PopupCommand m_ParentPopup;
        private string m_strCommandName;
        private string m_strCommandTag;
        private BaseCommand m_ParentCommand;
        private BaseCommand m_HiddenParentCommand;
        private Guid? m_guidCommandID;
        /// <summary>
        /// Ordered children. AddSubCommand appends to this list or inserts at the front, and
        /// OrderSubCommands rearranges it by IndexInParent. Hit tests, ResetChangedValues,
        /// UnloadCommand and the pre/post helpers all walk this list.
        /// </summary>
        protected ThreadSafeList<BaseCommand> m_SubCommands;
        private List<BaseCommand> m_ComboBoxButtonCommands;
        /// <summary>
        /// Kept apart from SubCommands. AddHiddenSubCommand fills it without setting ParentCommand,
        /// and the hit tests, ResetChangedValues and UnloadCommand do not visit it.
        /// </summary>
        private List<BaseCommand> m_HiddenSubCommands;
        private ThreadSafeDictionary<Guid, BaseCommand> m_SubCommandsKeyedByID;
        /// <summary>
        /// Named member values of this command. The Calculate* getters look here first and
        /// otherwise ask the engine by name, and CommandToXmlNodeSaveParametersHelper writes every
        /// entry back out as an XML attribute.
        /// </summary>
        private Dictionary<string, ScriptPart> m_MemberValuesKeyedByName;
        private Dictionary<string, int> m_ParameterOrderList;
        private int m_iLoadOrder;
        private int m_iSubCommandLoadOrderCount;
        private object m_RenderLock;
        private double m_dCommandPageX1;
        private double m_dCommandPageY1;
        private double m_dCommandPageX2;
        private double m_dCommandPageY2;
        private BaseCommand.ChangeTypes m_ChangeType;
        private bool m_bCalcWasCauseOfChange;
        private bool m_bSubCommandChanged;
        private Dictionary<Guid, object> m_dcUserDataByUserID;
        private Dictionary<Guid, object> m_dcDeviceDataByDeviceID;
        private Dictionary<Guid, bool> m_DeviceSelectionList;
        /// <summary>
        /// These are nullable so that an unset value can defer to the parent command, as
        /// HideOnScreen and HideOnPrinter do.
        /// </summary>
        internal bool? hideOnScreen;
        internal bool? hideOnPrinter;

        #region Constructor
        /// <summary>
        /// Each new command gets a fresh Guid, so two separately built commands never compare equal
        /// under Equals, even with identical content. The lists and the member-value dictionary
        /// start empty. The user, device and selection dictionaries stay null so that their
        /// properties can build them from the form on first use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseCommand()
        {
            m_iIndexInParent = 0;
            m_ParentReportEngine = null;
            m_bTriedParentForm = false;
            m_ParentPopup = null;
            m_strCommandName = null;
            m_strCommandTag = null;
            m_ParentCommand = null;
            m_HiddenParentCommand = null;
            m_guidCommandID = Guid.NewGuid();
            m_SubCommands = new ThreadSafeList<BaseCommand>();
            m_ComboBoxButtonCommands = new List<BaseCommand>();
            m_HiddenSubCommands = new List<BaseCommand>();
            m_SubCommandsKeyedByID = new ThreadSafeDictionary<Guid, BaseCommand>();
            m_MemberValuesKeyedByName = new Dictionary<string, ScriptPart>();
            m_ParameterOrderList = null;
            m_iLoadOrder = 0;
            m_iSubCommandLoadOrderCount = 0;
            m_RenderLock = null;
            m_dCommandPageX1 = 0.0;
            m_dCommandPageY1 = 0.0;
            m_dCommandPageX2 = 0.0;
            m_dCommandPageY2 = 0.0;
            m_ChangeType = BaseCommand.ChangeTypes.Null;
            m_bCalcWasCauseOfChange = false;
            m_bSubCommandChanged = false;
            m_dcUserDataByUserID = null;
            m_dcDeviceDataByDeviceID = null;
            m_DeviceSelectionList = null;
        }
        #endregion

        #region Command layers, PageCommand and FormCommand

        #region ChangedCommands

        /// <summary>
        /// The constructor leaves this collection null; it only holds what is assigned through this
        /// setter.
        /// </summary>
        internal SubCommandCollection<BaseCommand> ChangedCommands
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ChangedCommands; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ChangedCommands = value; }
        }

        #endregion

        #region SubCommandLayers

        internal SubCommandCollection<BaseCommand> SubCommandLayers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SubCommandLayers; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SubCommandLayers = value; }
        }

        #endregion

        #region PageCommand

        private PageCommand pageCommand;

        /// <summary>
        /// The page this command belongs to. XmlNodeToCommand and AddedToParentCommandPreHelper
        /// fill it, and AddSubCommand uses it to report each new child through
        /// PerformOnSubCommandChanged.
        /// </summary>
        public PageCommand PageCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.pageCommand; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.pageCommand = value; }
        }

        #endregion

        #region ParentForm

        [Obsolete("This is for legacy scripts (UADDefaultScripts.cs). Use FormCommand instead.")]
        public FormCommand ParentForm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FormCommand; }
        }

        #endregion

        #region FormCommand

        private FormCommand formCommand;

        /// <summary>
        /// The form this command belongs to. The ParentReportEngine getter and the lazy user,
        /// device and selection dictionaries all read through it, so it needs to be set before they
        /// are used.
        /// </summary>
        public FormCommand FormCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.formCommand; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.formCommand = value; }
        }

        #endregion

        #endregion

        #region Equals, GetHashCode, ToString, AutoAdd...

        /// <summary>
        /// Hashing and equality both rest on CommandID alone, so a command must keep its ID while
        /// it sits in a hashed collection or in a dictionary keyed by it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return CommandID.GetHashCode();
        }

        /// <summary>
        /// Both objects must have the same runtime type. An instance of a derived type with the
        /// same CommandID is not equal, so the relation stays symmetric across subclasses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (this.GetType() != obj.GetType())
                return false;
            BaseCommand b = (BaseCommand)obj;
            return b.CommandID.Equals(this.CommandID);
        }

        /// <summary>
        /// String formatting of a command yields its path-like key from GetHierarchyKey rather than
        /// a type name, and gives null when CommandName is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return GetHierarchyKey();
        }

        /// <summary>
        /// XmlNodeToCommand calls this when AddSubCommand did not attach the command. Returning
        /// false, as the base does, makes XmlNodeToCommand drop the node and return null, so a
        /// subclass that reaches this path has to override it and return true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool PerformAlternateAutoAddToParent(
            ReportEngine a_ReportEngine,
            BaseCommand a_FutureParentCommand)
        {
            return false;
        }

        #endregion

        #region Execute()

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool Execute(EngineNavigation a_Navigation)
        {
            // A command with nothing of its own to run (a row, a column) has run.
            return true;
        }


        public virtual bool SkipRender
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }
        #endregion

        #region CreateNavigation

        /// <summary>
        /// Both factories build navigation rooted at this command. They differ only in the boolean
        /// passed to EngineNavigation: true here, false in CreateNavigationWithEngine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal EngineNavigation CreateNavigation()
        {
            return new EngineNavigation(this, true);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal EngineNavigation CreateNavigationWithEngine()
        {
            return new EngineNavigation(this, false);
        }
        #endregion

        #region UsesGraphicHandles

        internal virtual bool UsesGraphicHandles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }
        #endregion

        #region GetMemberValue

        /// <summary>
        /// Returns the stored ScriptPart itself, not a copy, or null when the name is absent. A
        /// caller that changes the result changes this command's value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ScriptPart GetMemberValue(
            string a_strMemberValueName)
        {
            return GetMemberValue(a_strMemberValueName, null);
        }


        /// <summary>
        /// When a_ForceDefault is non-null, the result is turned into a non-scripted part holding
        /// that value. A scripted part is cloned first, so the stored script survives. A
        /// non-scripted part is changed in place, so the forced value stays in
        /// MemberValuesKeyedByName after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ScriptPart GetMemberValue(
            string a_strMemberValueName,
            object a_ForceDefault)
        {
            ScriptPart mv;

            if (MemberValuesKeyedByName.TryGetValue(a_strMemberValueName, out mv) == true)
            {
                if (a_ForceDefault != null)
                {
                    if (mv.ScriptedParameter == true)
                        mv = (ScriptPart)mv.Clone();
                    mv.ScriptedParameter = false;
                    mv.ValueDataObject = a_ForceDefault;
                }
                return mv;
            }

            return null;
        }
        #endregion

        #region CalculateMemberValue*

        /// <summary>
        /// A stored part is evaluated by the engine through CalculateScriptPartValue. An absent
        /// name is still handed to the engine by name, so the engine, not this command, decides
        /// what an undefined member yields. Every typed wrapper below funnels through here except
        /// CalculateMemberValueAsBoolean, which calls the engine itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal object CalculateMemberValue(
            EngineNavigation a_Navigation,
            string a_strMemberValueName)
        {
            ScriptPart mv;

            if (MemberValuesKeyedByName.TryGetValue(a_strMemberValueName, out mv) == true)
                return this.ParentReportEngine.CalculateScriptPartValue(a_Navigation, mv, this);

            return this.ParentReportEngine.CalculateMemberValue(a_Navigation, a_strMemberValueName, this);
        }


        /// <summary>
        /// Converts the evaluated value into points. A Size counts as pixels and uses its larger
        /// side, so Size(10, 40) becomes PixelsToPoints(40). An int is pixels too. A double is
        /// taken as already in points. Anything else is turned into text and parsed with
        /// a_DefaultMeasurementUnit, falling back to a_Default. A null value also yields a_Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double CalculateMemberValueAsDoublePoints(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            double a_Default,
            Utility.MeasurementUnits a_DefaultMeasurementUnit)
        {
            object o = CalculateMemberValue(a_Navigation, a_strMemberValueName);
            if (o != null)
            {
                if (o is Size)
                {
                    Size sz = (Size)o;
                    return Utility.PixelsToPoints(Math.Max(sz.Width, sz.Height));
                }

                if (o is int)
                    return Utility.PixelsToPoints((int)o);
                if (o is double)
                    return (double)o;
                else if (o is string)
                    return Utility.ObjectToPoints((string)o, a_Default, a_DefaultMeasurementUnit);
                else
                    return Utility.ObjectToPoints(o.ToString(), a_Default, a_DefaultMeasurementUnit);
            }
            else
                return a_Default;
        }


        /// <summary>
        /// Follows the same order of checks as the points variant but converts to inches. A Size or
        /// an int is treated as pixels, a double is assumed to be inches already, and text is
        /// parsed by ObjectToInch using the given unit and default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double CalculateMemberValueAsDoubleInch(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            double a_Default,
            Utility.MeasurementUnits a_DefaultMeasurementUnit)
        {
            object o = CalculateMemberValue(a_Navigation, a_strMemberValueName);
            if (o != null)
            {
                if (o is Size)
                {
                    Size sz = (Size)o;
                    return Utility.PixelsToInches(Math.Max(sz.Width, sz.Height));
                }

                if (o is int)
                    return Utility.PixelsToInches((int)o);
                if (o is double)
                    return (double)o;
                else if (o is string)
                    return Utility.ObjectToInch((string)o, a_Default, a_DefaultMeasurementUnit);
                else
                    return Utility.ObjectToInch(o.ToString(), a_Default, a_DefaultMeasurementUnit);
            }
            else
                return a_Default;
        }


        /// <summary>
        /// A Size gives its larger side, so Size(10, 40) becomes 40. A double is truncated toward
        /// zero, so 2.9 becomes 2 and -2.9 becomes -2. Text and other objects go through
        /// StringHelpers.IntParse with a_Default as the fallback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int CalculateMemberValueAsInt32(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            int a_Default)
        {
            object o = CalculateMemberValue(a_Navigation, a_strMemberValueName);
            if (o != null)
            {
                if (o is Size)
                {
                    Size sz = (Size)o;
                    return Math.Max(sz.Width, sz.Height);
                }

                if (o is double)
                    return (int)(double)o;
                if (o is int)
                    return (int)o;
                else if (o is string)
                    return StringHelpers.IntParse((string)o, a_Default);
                else
                    return StringHelpers.IntParse(o.ToString(), a_Default);
            }
            else
            {
                return a_Default;
            }
        }


        /// <summary>
        /// Here an int or a Size side is used as a plain number with no pixel conversion, unlike
        /// the points and inch variants; Size(10, 40) becomes 40.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double CalculateMemberValueAsDouble(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            double a_Default)
        {
            object o = CalculateMemberValue(a_Navigation, a_strMemberValueName);
            if (o != null)
            {
                if (o is Size)
                {
                    Size sz = (Size)o;
                    return (double)Math.Max(sz.Width, sz.Height);
                }

                if (o is int)
                    return (int)o;
                if (o is double)
                    return (double)o;
                else if (o is string)
                    return StringHelpers.DblParse((string)o, a_Default);
                else
                    return StringHelpers.DblParse(o.ToString(), a_Default);
            }
            else
                return a_Default;
        }


        /// <summary>
        /// A null value stays null; there is no default, so callers must handle null themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string CalculateMemberValueAsString(
            EngineNavigation a_Navigation,
            string a_strMemberValueName)
        {
            object o = CalculateMemberValue(a_Navigation, a_strMemberValueName);

            return o?.ToString();
        }


        /// <summary>
        /// Upper-casing follows the current culture because the parameterless ToUpper is used. A
        /// null value stays null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string CalculateMemberValueAsStringToUpper(
            EngineNavigation a_Navigation,
            string a_strMemberValueName)
        {
            object o = CalculateMemberValue(a_Navigation, a_strMemberValueName);

            return o?.ToString().ToUpper();
        }


        /// <summary>
        /// Only a stored part whose grouping mode is And or Or is evaluated here. Each sub-part's
        /// Parameter is treated as the name of another member of this command and read recursively
        /// with false as its default. And stops at the first false and is true for an empty list;
        /// Or stops at the first true and is false for an empty list. Every other case, including
        /// an absent name, goes straight to the engine with a_Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool CalculateMemberValueAsBoolean(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            bool a_Default)
        {
            ScriptPart mv;

            if (MemberValuesKeyedByName.TryGetValue(a_strMemberValueName, out mv) == true)
            {
                switch (mv.ValueGroupingMode)
                {
                    case ScriptParts.ScriptPart.ValueGroupingModes.And:
                        {
                            foreach (ScriptPart sub in mv.SubPartsList)
                            {
                                if (CalculateMemberValueAsBoolean(a_Navigation, sub.Parameter, false) == false)
                                    return false;
                            }
                            return true;
                        }

                    case ScriptParts.ScriptPart.ValueGroupingModes.Or:
                        {
                            foreach (ScriptPart sub in mv.SubPartsList)
                            {
                                if (CalculateMemberValueAsBoolean(a_Navigation, sub.Parameter, false) == true)
                                    return true;
                            }
                            return false;
                        }
                }
            }

            return this.ParentReportEngine.CalculateMemberValueAsBoolean(a_Navigation, this, a_strMemberValueName, a_Default);
        }


        /// <summary>
        /// A converted result equal to Color.Empty yields a_Default. For printing, system colors go
        /// through SystemColorToPrinterColor and every other color is turned to grayscale by
        /// PdfFileSettings; for the screen the color is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Color CalculateMemberValueAsColor(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            Color a_Default,
            bool a_bAsPrinter)
        {
            object o = CalculateMemberValue(a_Navigation, a_strMemberValueName);
            if (o != null)
            {
                Color clr = WinGDIUtilities.ConvertObjectToColor(o);
                if (clr == Color.Empty)
                    return a_Default;
                    if (clr.IsSystemColor)
                    {
                        if (a_bAsPrinter == true)
                            clr = WinGDIUtilities.SystemColorToPrinterColor(clr);
                        return clr;
                    }
                    else
                    {
                        if (a_bAsPrinter)
                            return PdfFileSettings.ConvertColorToGrayscaleColor(clr);
                        else
                            return clr;
                    }
            }
            else
                return a_Default;
        }


        /// <summary>
        /// a_Default is used only for a null value. Any non-null value is left entirely to
        /// ConvertObjectToHatchStyle, which is not given the default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal HatchStyle CalculateMemberValueAsHatchStyle(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            HatchStyle a_Default)
        {
            object o = CalculateMemberValue(a_Navigation, a_strMemberValueName);
            if (o != null)
            {
                return WinGDIUtilities.ConvertObjectToHatchStyle(o);
            }
            else
                return a_Default;
        }


        /// <summary>
        /// As with hatch styles, a_Default covers only a null value. The conversion of anything
        /// else is left to GenericEditCommand without a fallback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal HorzAligns CalculateMemberValueAsEditHorzAlign(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            HorzAligns a_Default)
        {
            object o = CalculateMemberValue(a_Navigation, a_strMemberValueName);
            if (o != null)
            {
                return GenericEditCommand.ConvertObjectToEditCommandHAlign(o);
            }
            else
                return a_Default;
        }


        /// <summary>
        /// A value that already has exactly a_Type is returned untouched. For Size, text is parsed
        /// and any other value becomes a square, so the int 5 gives Size(5, 5). For int, double and
        /// bool the Utility converters apply fixed zero or false fallbacks rather than a_Default.
        /// When text is parsed as a Size or a DateTime, a_Default is unboxed as that type, so it
        /// must be of that type. Any other target goes through Convert.ChangeType, which throws
        /// when no conversion exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal object CalculateMemberValueAsObjectOfType(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            object a_Default,
            Type a_Type)
        {
            object o = CalculateMemberValue(a_Navigation, a_strMemberValueName);
            if (o != null)
            {
                Type t = o.GetType();
                if (t == a_Type)
                    return o;

                if (a_Type == typeof(Size))
                {
                    if (t == typeof(string))
                        return StringHelpers.SizeParse((string)o, (Size)a_Default);
                    else
                        return new Size(
                            (int)Utility.ObjectToInt32(o, 0),
                            (int)Utility.ObjectToInt32(o, 0));
                }

                if (a_Type == typeof(int))
                    return (int)Utility.ObjectToInt32(o, 0);

                if (a_Type == typeof(double))
                    return Utility.ObjectToDouble(o, 0.0);

                if (a_Type == typeof(bool))
                    return Utility.ObjectToBoolean(o, false);

                if (a_Type == typeof(DateTime))
                {
                    if (t == typeof(string))
                        return StringHelpers.DateParse((string)o, (DateTime)a_Default);
                    else
                        return Convert.ChangeType(o, a_Type);
                }

                if (a_Type == typeof(string))
                    return Utility.ObjectToString(o);

                return Convert.ChangeType(o, a_Type);
            }
            else
                return a_Default;
        }


        /// <summary>
        /// Unlike the hatch-style and alignment variants, the converter also receives a_Default, so
        /// an unconvertible value can still fall back to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal FontStyle CalculateMemberValueAsFontStyle(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            FontStyle a_Default)
        {
            object o = CalculateMemberValue(a_Navigation, a_strMemberValueName);
            if (o != null)
            {
                return WinGDIUtilities.ConvertObjectToMFontStyle(o, a_Default);
            }
            else
                return a_Default;
        }
        #endregion

        #region SetMemberValue*FromType

        /// <summary>
        /// An existing entry is overwritten in place: its value is replaced and its expression
        /// stack and sub-parts are dropped, so any script or And/Or grouping it held is gone, while
        /// its DataType stays as it was. This path sets no change flag and does not call
        /// ClearMemberVariableOfMemberValue. Only a new name goes through SetMemberValue with a
        /// fresh String part, which does both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool SetMemberValueFromString(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            string a_Value)
        {
            ScriptPart mv;

            if (MemberValuesKeyedByName.TryGetValue(
                    a_strMemberValueName,
                    out mv) == true)
            {
                mv.ValueDataObject = a_Value;
                mv.ValueDataExpressionStack = null;
                mv.SubPartsList = null;
                return true;
            }

            ScriptPart pn = new ScriptPart();
            pn.DataType = ScriptPart.DataTypes.String;
            pn.ValueDataObject = a_Value;
            return SetMemberValue(a_Navigation, a_strMemberValueName, pn);
        }


        /// <summary>
        /// Follows the same in-place rule as SetMemberValueFromString; a new entry is typed Double.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool SetMemberValueFromDouble(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            double a_Value)
        {
            ScriptPart mv;

            if (MemberValuesKeyedByName.TryGetValue(
                    a_strMemberValueName,
                    out mv) == true)
            {
                mv.ValueDataObject = a_Value;
                mv.ValueDataExpressionStack = null;
                mv.SubPartsList = null;
                return true;
            }

            ScriptPart pn = new ScriptPart();
            pn.DataType = ScriptPart.DataTypes.Double;
            pn.ValueDataObject = a_Value;
            return SetMemberValue(a_Navigation, a_strMemberValueName, pn);
        }


        /// <summary>
        /// Follows the same in-place rule as SetMemberValueFromString; a new entry is typed Int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool SetMemberValueFromInt32(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            int a_Value)
        {
            ScriptPart mv;

            if (MemberValuesKeyedByName.TryGetValue(
                    a_strMemberValueName,
                    out mv) == true)
            {
                mv.ValueDataObject = a_Value;
                mv.ValueDataExpressionStack = null;
                mv.SubPartsList = null;
                return true;
            }

            ScriptPart pn = new ScriptPart();
            pn.DataType = ScriptPart.DataTypes.Int;
            pn.ValueDataObject = a_Value;
            return SetMemberValue(a_Navigation, a_strMemberValueName, pn);
        }


        /// <summary>
        /// The in-place branch stores the Color struct itself, while a new entry stores the form
        /// produced by ConvertColorToObject. The stored object's type therefore depends on whether
        /// the name already existed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool SetMemberValueFromColor(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            Color a_Value)
        {
            ScriptPart mv;

            if (MemberValuesKeyedByName.TryGetValue(
                    a_strMemberValueName,
                    out mv) == true)
            {
                mv.ValueDataObject = a_Value;
                mv.ValueDataExpressionStack = null;
                mv.SubPartsList = null;
                return true;
            }

            ScriptPart pn = new ScriptPart();
            pn.DataType = ScriptPart.DataTypes.Color;
            pn.ValueDataObject = WinGDIUtilities.ConvertColorToObject(a_Value);
            return SetMemberValue(a_Navigation, a_strMemberValueName, pn);
        }


        /// <summary>
        /// As with colors, an existing entry receives the raw HatchStyle, while a new one receives
        /// ConvertHatchStyleToObject's result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool SetMemberValueFromHatchStyle(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            HatchStyle a_Value)
        {
            ScriptPart mv;

            if (MemberValuesKeyedByName.TryGetValue(
                    a_strMemberValueName,
                    out mv) == true)
            {
                mv.ValueDataObject = a_Value;
                mv.ValueDataExpressionStack = null;
                mv.SubPartsList = null;
                return true;
            }

            ScriptPart pn = new ScriptPart();
            pn.DataType = ScriptPart.DataTypes.HatchStyle;
            pn.ValueDataObject = WinGDIUtilities.ConvertHatchStyleToObject(a_Value);
            return SetMemberValue(a_Navigation, a_strMemberValueName, pn);
        }


        /// <summary>
        /// Follows the same in-place rule as SetMemberValueFromString; a new entry is typed
        /// Boolean.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool SetMemberValueFromBoolean(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            bool a_Value)
        {
            ScriptPart mv;

            if (MemberValuesKeyedByName.TryGetValue(
                    a_strMemberValueName,
                    out mv) == true)
            {
                mv.ValueDataObject = a_Value;
                mv.ValueDataExpressionStack = null;
                mv.SubPartsList = null;
                return true;
            }

            ScriptPart pn = new ScriptPart();
            pn.DataType = ScriptPart.DataTypes.Boolean;
            pn.ValueDataObject = a_Value;
            return SetMemberValue(a_Navigation, a_strMemberValueName, pn);
        }


        /// <summary>
        /// An existing entry receives the raw FontStyle, while a new one receives
        /// ConvertMFontStyleToObject's result, mirroring the color setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool SetMemberValueFromFontStyle(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            FontStyle a_Value)
        {
            ScriptPart mv;

            if (MemberValuesKeyedByName.TryGetValue(
                    a_strMemberValueName,
                    out mv) == true)
            {
                mv.ValueDataObject = a_Value;
                mv.ValueDataExpressionStack = null;
                mv.SubPartsList = null;
                return true;
            }

            ScriptPart pn = new ScriptPart();
            pn.DataType = ScriptPart.DataTypes.FontStyle;
            pn.ValueDataObject = WinGDIUtilities.ConvertMFontStyleToObject(a_Value);
            return SetMemberValue(a_Navigation, a_strMemberValueName, pn);
        }
        #endregion

        #region MemberValueIsSimpleValuePart

        /// <summary>
        /// A part counts as simple when it has no sub-parts list. This overload reports false for
        /// an absent name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool MemberValueIsSimpleValuePart(
            string a_strMemberValueName)
        {
            return MemberValueIsSimpleValuePart(
                a_strMemberValueName, false);
        }


        /// <summary>
        /// a_bReturnTrueIfNotDefined is returned only when the name is absent; a present part is
        /// judged solely by its SubPartsList being null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool MemberValueIsSimpleValuePart(
            string a_strMemberValueName,
            bool a_bReturnTrueIfNotDefined)
        {
            ScriptPart mv;

            if (MemberValuesKeyedByName.TryGetValue(
                    a_strMemberValueName,
                    out mv) == true)
            {
                return (mv.SubPartsList == null);
            }

            return a_bReturnTrueIfNotDefined;
        }
        #endregion

        #region HasMemberValue

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool HasMemberValue(string a_strMemberValueName)
        {
            return MemberValuesKeyedByName.ContainsKey(a_strMemberValueName);
        }
        #endregion

        #region RemoveMemberValue

        /// <summary>
        /// Always returns true, whether or not the name was present, and the subclass hook runs in
        /// either case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool RemoveMemberValue(string a_strMemberValueName)
        {
            MemberValuesKeyedByName.Remove(a_strMemberValueName);
            ClearMemberVariableOfMemberValue(a_strMemberValueName);
            return true;
        }

        #endregion

        #region ClearMemberValue



        /// <summary>
        /// Overrides receive the member name after each store made through SetMemberValue and after
        /// each RemoveMemberValue. The base does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void ClearMemberVariableOfMemberValue(string a_strMemberValueName)
        {

        }
        #endregion

        #region RenderLayer

        internal virtual byte RenderLayer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        #endregion

        #region SetMemberValue

        /// <summary>
        /// Delegates to SetMemberValue with change flags on, so the result follows that method's
        /// rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool SetMemberValueOrMemberAsDouble(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            ScriptPart a_ScriptPart,
            ref double ar_dMember,
            ref bool ar_bMemberFlag)
        {
            return SetMemberValue(
                a_Navigation,
                a_strMemberValueName,
                a_ScriptPart);
        }


        /// <summary>
        /// Delegates to SetMemberValue with change flags on, exactly like the non-inch variant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool SetMemberValueOrMemberAsDoubleInch(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            ScriptPart a_ScriptPart,
            ref double ar_dMember,
            ref bool ar_bMemberFlag)
        {
            return SetMemberValue(
                a_Navigation,
                a_strMemberValueName,
                a_ScriptPart);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool SetMemberValue(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            ScriptPart a_ScriptPart)
        {
            return SetMemberValue(
                a_Navigation,
                a_strMemberValueName,
                a_ScriptPart,
                false);
        }


        /// <summary>
        /// Overrides map a member name to the weight of its change. Any result above Null makes
        /// SetMemberValue add ChangeTypes.Value to ChangeType. The base returns Null, so plain
        /// commands are not marked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual ChangeTypes GetMemberValueChangeType(
            string a_strMemberValueName)
        {
            return ChangeTypes.Null;
        }


        /// <summary>
        /// Stores a_ScriptPart under the name and reports whether it was accepted. Every accepted
        /// store is followed by ClearMemberVariableOfMemberValue for that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool SetMemberValue(
            EngineNavigation a_Navigation,
            string a_strMemberValueName,
            ScriptPart a_ScriptPart,
            bool a_bSkipChangeFlags)
        {
            // A null part is refused before any change flag is touched.
            if (a_ScriptPart == null)
                return false;
            // The flag is set before the store is attempted, so it stays set even when a scripted
            // part is refused below.
            if (!a_bSkipChangeFlags)
            {
                ChangeTypes ct = GetMemberValueChangeType(a_strMemberValueName);
                if (ct > BaseCommand.ChangeTypes.Null)
                    this.ChangeType |= BaseCommand.ChangeTypes.Value;
            }
            ScriptPart mv;
            if (MemberValuesKeyedByName.TryGetValue(a_strMemberValueName, out mv) == true)
            {
                // When the data type matches, the existing part copies the new one's content, so
                // code holding the stored instance sees the update and a_ScriptPart itself is not
                // kept.
                if (a_ScriptPart.DataType == mv.DataType)
                {
                    mv.CopyFrom(a_ScriptPart);
                    ClearMemberVariableOfMemberValue(a_strMemberValueName);
                }
                else
                {
                    // A scripted part may only update an entry of the same type. With a different
                    // type it is refused and the old value kept; otherwise the new part object
                    // replaces the old one.
                    if (a_ScriptPart.ScriptedParameter == true)
                        return false;
                    MemberValuesKeyedByName[a_strMemberValueName] = a_ScriptPart;
                    ClearMemberVariableOfMemberValue(a_strMemberValueName);
                }
            }
            else
            {
                // A scripted part cannot create a new entry either. Only a part with
                // ScriptedParameter false may introduce a name, and that instance is stored as is.
                if (a_ScriptPart.ScriptedParameter == true)
                    return false;
                MemberValuesKeyedByName.Add(a_strMemberValueName, a_ScriptPart);
                ClearMemberVariableOfMemberValue(a_strMemberValueName);
            }

            return true;
        }
        #endregion

        #region ResetChangedValues

        /// <summary>
        /// Clears the three change markers once a change has been handled. With cascading it walks
        /// SubCommands depth-first; hidden and combo box button commands are not reset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetChangedValues(bool a_bCascadeSubCommands)
        {
            ChangeType = ChangeTypes.Null;
            CalcWasCauseOfChange = false;
            SubCommandChanged = false;
            if (!a_bCascadeSubCommands)
                return;
            foreach (BaseCommand bc in SubCommands)
                bc.ResetChangedValues(a_bCascadeSubCommands);
        }
        #endregion

        #region ValidateSubCommands

        /// <summary>
        /// Called by XmlNodeToCommand after all child elements are loaded. The base accepts
        /// everything, and false makes XmlNodeToCommand return null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool ValidateSubCommands(ReportEngine a_ReportEngine)
        {
            return true;
        }
        #endregion

        #region ValidateAttributes

        /// <summary>
        /// Called before any of the node's attributes are read, so an override sees only the future
        /// parent and not this node's values. False makes XmlNodeToCommand return null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool ValidateAttributes(
            ReportEngine a_ReportEngine,
            BaseCommand a_FutureParentCommand)
        {
            return true;
        }
        #endregion

        #region ProcessXmlAttribute

        /// <summary>
        /// Called once per attribute by ProcessXmlAttributes, which ignores the result, so the base
        /// false has no effect on loading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool ProcessXmlAttribute(
            ReportEngine a_ReportEngine,
            BaseCommand a_FutureParentCommand,
            XmlAttribute a_XmlAttribute)
        {
            return false;
        }


        /// <summary>
        /// Attributes are visited in document order. XML names are case-sensitive, so two names
        /// differing only in case both map to one lower-case key, and the later one wins. The
        /// method always returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ProcessXmlAttributes(
            ReportEngine a_ReportEngine,
            BaseCommand a_FutureParentCommand,
            XmlNode a_XmlNode)
        {
            foreach (XmlAttribute xa in a_XmlNode.Attributes)
            {
                // Every attribute is also kept as written, by lower-case name (a table reads its cells' row/column).
                Attributes[xa.Name.ToLower()] = new AttributeValue(xa.Name.ToLower(), xa.Value);
                ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, xa);
            }
            return true;
        }
        #endregion

        #region CommandToXmlNodeSaveParametersHelper

        /// <summary>
        /// Writes each stored member as an attribute on a_NewXmlNode, named by its key. A
        /// non-scripted part is serialised through ScriptPartToStringForXml.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool CommandToXmlNodeSaveParametersHelper(
            XmlDocument a_ParentDocument,
            XmlNode a_FutureParentXmlNode,
            XmlNode a_NewXmlNode)
        {
            foreach (string j in MemberValuesKeyedByName.Keys)
            {
                XmlAttribute at = a_ParentDocument.CreateAttribute(j, null);
                ScriptPart m = GetMemberValue(j, null);
                // A scripted part is written as its source text rather than its value. For the
                // names listed in AddBracketsToScriptedParameters the text is wrapped in braces,
                // so source x for data becomes {x}.
                if (m.ScriptedParameter == true)
                {
                    at.Value = Utility.ObjectToString(m.ValueDataObject);
                    if (AddBracketsToScriptedParameters(j))
                    {
                        if (at.Value != null)
                            at.Value = "{" + at.Value + "}";
                        else
                            at.Value = null;
                    }
                }
                else
                    at.Value = ScriptPart.ScriptPartToStringForXml(m);
                a_NewXmlNode.Attributes.Append(at);
            }
            return true;
        }


        /// <summary>
        /// The switch is case-sensitive, so only these exact lower-case names match; overrides can
        /// widen the set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool AddBracketsToScriptedParameters(string a_strMember)
        {
            switch (a_strMember)
            {
                case "commandname":
                case "data":
                case "textstringunknown":
                case "codestring":
                case "barcodetype":
                case "pollingsupported":
                    {
                        return true;
                    }
            }

            return false;
        }


        /// <summary>
        /// Same as the overload above, except that names found as keys in a_htSkipValueNameList are
        /// left out; the Hashtable's values are never read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool CommandToXmlNodeSaveParametersHelper(
            XmlDocument a_ParentDocument,
            XmlNode a_FutureParentXmlNode,
            XmlNode a_NewXmlNode,
            Hashtable a_htSkipValueNameList)
        {
            foreach (string j in MemberValuesKeyedByName.Keys)
            {
                if (a_htSkipValueNameList.ContainsKey(j) == true)
                    continue;
                XmlAttribute at = a_ParentDocument.CreateAttribute(j, null);
                ScriptPart m = GetMemberValue(j, null);
                if (m.ScriptedParameter == true)
                {
                    at.Value = Utility.ObjectToString(m.ValueDataObject);
                    if (AddBracketsToScriptedParameters(j))
                    {
                        if (at.Value != null)
                            at.Value = "{" + at.Value + "}";
                        else
                            at.Value = null;
                    }
                }
                else
                    at.Value = ScriptPart.ScriptPartToStringForXml(m);
                a_NewXmlNode.Attributes.Append(at);
            }
            return true;
        }
        #endregion

        #region CommandToXmlNodeHelper

        /// <summary>
        /// Runs before the member values are written, so anything it appends to a_NewXmlNode comes
        /// before those attributes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool CommandToXmlNodeHelper(
            XmlDocument a_ParentDocument,
            XmlNode a_FutureParentXmlNode,
            XmlNode a_NewXmlNode)
        {
            return true;
        }
        #endregion

        #region CommandToXmlNode

        /// <summary>
        /// The element is named after the runtime class, so renaming a command class changes the
        /// element name written. A node with neither children nor attributes yields null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual XmlNode CommandToXmlNode(
            XmlDocument a_ParentDocument,
            XmlNode a_FutureParentXmlNode)
        {
            XmlNode xn = a_ParentDocument.CreateNode(XmlNodeType.Element, GetType().Name, null);
            CommandToXmlNodeHelper(a_ParentDocument, a_FutureParentXmlNode, xn);
            CommandToXmlNodeSaveParametersHelper(a_ParentDocument, a_FutureParentXmlNode, xn);
            if (xn.ChildNodes.Count > 0 || xn.Attributes.Count > 0)
                return xn;
            return null;
        }
        #endregion

        #region FindNearestFieldSubCommand

        /// <summary>
        /// Returns the field among the direct sub-commands whose box centre is closest to the
        /// point, with the distance as an out value. With no field sub-commands it returns null and
        /// a distance of double.MaxValue. Example: a field spanning 0 to 10 by 0 to 20 has centre
        /// (5, 10), so the point (8, 14) is 5 away.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseFieldCommand FindNearestFieldSubCommand(double a_dX, double a_dY, out double oa_dDistance)
        {
            BaseFieldCommand bfc_found = null;
            double dDistance = double.MaxValue;
            List<BaseCommand> lst = new List<BaseCommand>();

            // Popups are excluded, and the copy is made in reverse, so later sub-commands are
            // measured first.
            for (int i = SubCommands.Count - 1; i >= 0; --i)
            {
                BaseCommand a_bc = SubCommands[i];
                if (!(a_bc is PopupCommand))
                    lst.Add(a_bc);
            }

            foreach (BaseCommand bc in lst)
            {
                if (bc is BaseFieldCommand)
                {
                    BaseFieldCommand bfc = bc as BaseFieldCommand;
                    double dCenterX = bfc.CommandPageX1 + (bfc.CommandPageX2 - bfc.CommandPageX1) / 2;
                    double dCenterY = bfc.CommandPageY1 + (bfc.CommandPageY2 - bfc.CommandPageY1) / 2;
                    double d = Math.Sqrt(
                        Math.Pow(Math.Abs(dCenterX - a_dX), 2) +
                        Math.Pow(Math.Abs(dCenterY - a_dY), 2));
                    // The strict comparison keeps the earliest candidate in that reversed order
                    // when two distances tie.
                    if (d < dDistance)
                    {
                        dDistance = d;
                        bfc_found = bfc;
                        // A distance under 0.01 counts as a direct hit and ends the search at
                        // once.
                        if (d < 0.01)
                            break;
                    }
                }
            }
            oa_dDistance = dDistance;
            return bfc_found;
        }
        #endregion

        #region ManuallyAddCommandForTracking

        /// <summary>
        /// Sets the engine and form, then returns the result of the form's TrackCommand. Nothing is
        /// added to any SubCommands list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ManuallyAddCommandForTracking(ReportEngine a_ReportEngine, FormCommand a_Form)
        {
            ParentReportEngine = a_ReportEngine;
            FormCommand = a_Form;
            return a_Form.TrackCommand(this);
        }
        #endregion

        #region XmlNodeToCommand

        /// <summary>
        /// Builds one command and, recursively, its whole subtree from an XML element. The order
        /// is: create from the element name, validate, read attributes, run the parent pre-helper,
        /// register fields with the form, attach to the parent, fire the form hooks, load children,
        /// then validate the children. A failing step returns null; the child loop ignores each
        /// child's result, so a rejected child is skipped while its siblings still load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BaseCommand XmlNodeToCommand(
            ReportEngine a_ReportEngine,
            BaseCommand a_FutureParentCommand,
            XmlNode a_XmlNode,
            PageCommand pageCommand,
            FormCommand formCommand)
        {
            // A form parent always becomes the form for this subtree, overriding any form passed
            // in.
            if (a_FutureParentCommand is FormCommand)
            {
                formCommand = (FormCommand)a_FutureParentCommand;
            }

            // A page passed in is kept; only when none is given does a page parent supply it.
            if (pageCommand == null)
            {
                if (a_FutureParentCommand is PageCommand)
                {
                    pageCommand = (PageCommand)a_FutureParentCommand;
                }
            }

            // The element name selects the command class. When CreateNewCommand returns null, the
            // method returns null before anything else happens.
            BaseCommand bc = a_ReportEngine.CommandOptions.CreateNewCommand(a_XmlNode.Name);

            if (bc == null)
            {
                return null;
            }

            // These are set before ValidateAttributes and ProcessXmlAttributes run, so both hooks
            // already see the form and page.
            bc.FormCommand = formCommand;
            bc.PageCommand = pageCommand;

            // A new page takes its Page value from its PageIndex; forms need nothing here.
            if ((bc is FormCommand) || (bc is PageCommand))
            {
                if (bc is PageCommand)
                {
                    ((PageCommand)bc).Page = ((PageCommand)bc).PageIndex;
                }
            }

            // The command is offered for translation before validation, so even a command rejected
            // below has been offered.
            a_ReportEngine.ReportContainer.TryToAddStringForTranslation(bc);

            if (!bc.ValidateAttributes(a_ReportEngine, a_FutureParentCommand))
            {
                return null;
            }

            bc.ProcessXmlAttributes(a_ReportEngine, a_FutureParentCommand, a_XmlNode);

            // The command inherits page, form, engine and bounds from the future parent before it
            // is attached. AddSubCommand later runs this pre-helper again when it attaches the
            // command.
            if (!bc.AddedToParentCommandPreHelper(a_FutureParentCommand))
                return null;

            // From here on a form or page becomes the page for its own descendants. For a form the
            // as-cast yields null, so its children start with no page unless a page parent
            // supplies one.
            if ((bc is FormCommand) || (bc is PageCommand))
            {
                bc.PageCommand = pageCommand = bc as PageCommand;
            }
            else if (bc is BaseFieldCommand)
            {
                // Every field is entered in the form's FieldNameList. FieldRelaxedNameList keeps
                // the first command for each exact name; a later field with the same name is
                // listed under the name returned by FieldUtilities.GetFieldName, but only if that
                // name is still free. A tag maps to the latest field that carries it.
                formCommand.FieldNameList[bc] = 0;
                if (formCommand.FieldRelaxedNameList.ContainsKey(bc.CommandName) == false)
                {
                    formCommand.FieldRelaxedNameList.Add(bc.CommandName, bc);
                }
                else
                {
                    string trueName = FieldUtilities.GetFieldName(bc.CommandName);
                    if (formCommand.FieldRelaxedNameList.ContainsKey(trueName) == false)
                    {
                        formCommand.FieldRelaxedNameList.Add(trueName, bc);
                    }
                }
                if (bc.CommandTag != null)
                    formCommand.FieldListByTag[bc.CommandTag] = bc;
            }

            // When AutoAddToParentCommand is false the command is not added here; the subclass is
            // expected to attach itself (through PerformAlternateAutoAddToParent).
            {
                #region AutoAddToParentCommand
                // The command is first offered to its parent through AddSubCommand, which may
                // refuse it. A command with no parent always goes on to the alternate path below.
                bool bAddedToParent = false;
                if (bc.AutoAddToParentCommand && a_FutureParentCommand != null)
                {
                    bAddedToParent = a_FutureParentCommand.AddSubCommand(bc);
                }

                if (!bAddedToParent)
                {
                    // Popups in DynamicShow mode, and any form other than the engine's master
                    // form, are left unattached without failing the load.
                    bool bSkipAlternateAdd = false;
                    if (bc is PopupCommand)
                    {
                        if ((string)bc.CalculateMemberValue(null, "popupmode") == "DynamicShow")
                        {
                            bSkipAlternateAdd = true;
                        }
                    }
                    if ((bc is FormCommand) && (bc != a_ReportEngine.CommandOptions.MasterForm))
                        bSkipAlternateAdd = true;
                    // For every other command the subclass hook must succeed, or the node is
                    // dropped.
                    if (!bSkipAlternateAdd && (bc.PerformAlternateAutoAddToParent(a_ReportEngine, a_FutureParentCommand)) == false)
                        return null;
                }
                #endregion
            }

            // The external form hook fires after the form is attached but before any of its
            // children exist.
            if (bc is FormCommand)
            {
                a_ReportEngine.CommandOptions.ExternalOnCreateForm((FormCommand)bc);
            }

            // PostTrackCommand and PreAddSubCommands run in this order just before the children
            // are read, and their results are ignored.
            bc.PostTrackCommand(a_XmlNode);

            bc.PreAddSubCommands(a_XmlNode);

            // Only element children are loaded; comments, text and whitespace nodes are skipped,
            // as are SubProfileColumnDefinitions elements.
            foreach (XmlNode xn in a_XmlNode.ChildNodes)
            {
                if (xn.NodeType != XmlNodeType.Element)
                    continue;
                if (StringHelpers.EqualsIgnoreCase(xn.Name, "SubProfileColumnDefinitions"))
                    continue;

                // A MarketAnalysisMap child with the particular non-Map MapType tested here goes
                // through an extra call whose result has its MapType set to Map; control then
                // falls through to the general call below. Children whose MapType is Map are
                // skipped outright. MapType is read with SelectSingleNode, so each
                // MarketAnalysisMap child is expected to have a MapType element.
                if ((StringHelpers.EqualsIgnoreCase(xn.Name, "MarketAnalysisMap")) &&
                    (StringHelpers.EqualsIgnoreCase(xn.SelectSingleNode("MapType").InnerText, "Costar")))
                {
                    XmlNode cxn = null;

                    foreach (XmlNode zn in a_XmlNode.ChildNodes)
                    {
                        if (zn.NodeType != XmlNodeType.Element)
                            continue;
                        if (StringHelpers.EqualsIgnoreCase(zn.Name, "SubProfileColumnDefinitions"))
                            continue;

                        if ((StringHelpers.EqualsIgnoreCase(zn.Name, "MarketAnalysisMap")) &&
                            (StringHelpers.EqualsIgnoreCase(zn.SelectSingleNode("MapType").InnerText, "Map")))
                            continue;

                        cxn = xn;
                        break;
                    }

                    if (cxn != null)
                    {
                        MarketAnalysisMapCommand map = (MarketAnalysisMapCommand)XmlNodeToCommand(
                            a_ReportEngine, bc, cxn, pageCommand, formCommand);
                        map.MapType = MarketAnalysisMapCommand.MarketAnalysisMapType.Map;
                    }
                    else
                    {
                        continue;
                    }
                }
                else if ((StringHelpers.EqualsIgnoreCase(xn.Name, "MarketAnalysisMap")) &&
                         (StringHelpers.EqualsIgnoreCase(xn.SelectSingleNode("MapType").InnerText, "Map")))
                {
                    continue;
                }

                // Each child is built with this command as its future parent and with the current
                // page and form; its return value is not checked.
                XmlNodeToCommand(
                    a_ReportEngine,
                    bc,
                    xn,
                    pageCommand,
                    formCommand);
            }

            // This second form hook fires only after every child element has been processed.
            if (bc is FormCommand)
            {
                a_ReportEngine.CommandOptions.ExternalOnCreateFormSubCommands(
                    (FormCommand)bc, a_FutureParentCommand, a_XmlNode);
            }

            bc.PostAddSubCommands(a_XmlNode);

            // A false result makes the method return null; the attach and registration steps above
            // are not undone at this point.
            if (!bc.ValidateSubCommands(a_ReportEngine))
                return null;

            bc.PostValidateSubCommands(a_XmlNode);

            return bc;
        }
        #endregion

        #region IsCommandInSelectionArea

        /// <summary>
        /// Base commands never lie in a selection area; only overrides can report a hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool IsCommandInSelectionArea(SelectionArea a_Area, ReportEngine.SelectionFilterModes a_FilterMode)
        {
            return false;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool IsCommandInRectangle(PageRectangle a_Rectangle)
        {
            return false;
        }
        #endregion

        #region ReadOnly

        /// <summary>
        /// FindCommandAtPagePosition returns a read-only sub-command as a hit even when it is not
        /// selectable.
        /// </summary>
        public virtual bool ReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_bReadOnly;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_bReadOnly = value;
            }
        }
        #endregion

        #region SetSelectionHelper

        /// <summary>
        /// Its result decides whether SetSelected drops the cached selection list and marks the
        /// command Selected; the base always returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool SetSelectionHelper(Guid a_gOwnderID)
        {
            return true;
        }
        #endregion

        #region Selectable

        /// <summary>
        /// Base commands are not selectable and ignore assignments. SetSelected therefore does
        /// nothing for them, and FindCommandAtPagePosition skips them unless the highlighted-field
        /// rule applies.
        /// </summary>
        public virtual bool Selectable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        #endregion

        #region SetSelected

        /// <summary>
        /// a_SelectionList is keyed by CommandID and holds each selected command once: selecting
        /// adds a missing entry, deselecting removes a present one, and SetSelectionHelper runs in
        /// every case. When the helper returns true, the cached DeviceSelectionList is dropped so
        /// that the next read fetches it from the form again, and Selected is or-ed into
        /// ChangeType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSelected(
            Guid a_gOwnerID,
            bool a_bSelected,
            Dictionary<Guid, BaseCommand> a_SelectionList,
            bool a_bRecursive)
        {
            if (!Selectable)
                return;

            bool cr;
            if (a_SelectionList.TryGetValue(CommandID, out _) == true)
            {
                if (a_bSelected == true)
                {
                    cr = SetSelectionHelper(a_gOwnerID);
                }
                else
                {
                    a_SelectionList.Remove(CommandID);
                    cr = SetSelectionHelper(a_gOwnerID);
                }
            }
            else
            {
                if (a_bSelected == true)
                {
                    a_SelectionList.Add(CommandID, this);
                    cr = SetSelectionHelper(a_gOwnerID);
                }
                else
                {
                    cr = SetSelectionHelper(a_gOwnerID);
                }
            }
            if (cr)
            {
                DeviceSelectionList = null;

                ChangeType |= ChangeTypes.Selected;
            }

            // Recursion visits SubCommands only. A non-selectable command returns before this
            // point, so its children are not reached through it.
            if (a_bRecursive)
            {
                foreach (BaseCommand bc in this.SubCommands)
                    bc.SetSelected(a_gOwnerID, a_bSelected, a_SelectionList, a_bRecursive);
            }
        }
        #endregion

        #region GetSelected

        /// <summary>
        /// Reads the form's per-owner selection flag. An owner ID with no entry makes the
        /// Dictionary indexer throw KeyNotFoundException rather than return false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetSelected(Guid a_gOwnerID)
        {
            return (DeviceSelectionList[a_gOwnerID] == true);
        }


        /// <summary>
        /// On first read the property takes the form's own dictionary, not a copy, so entries
        /// written here or on the form are seen by both. Assigning null, as SetSelected does,
        /// forces that lookup again.
        /// </summary>
        protected Dictionary<Guid, bool> DeviceSelectionList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (m_DeviceSelectionList == null)
                {
                    Dictionary<Guid, bool> dcDeviceSelectionList = new Dictionary<Guid, bool>();

                    dcDeviceSelectionList = FormCommand.DeviceSelectionList;

                    m_DeviceSelectionList = dcDeviceSelectionList;
                }

                return m_DeviceSelectionList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_DeviceSelectionList = value;
            }
        }
        #endregion

        #region CopyManualOverridesToMemberValuesHelper

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CopyManualOverridesToMemberValuesHelper()
        {

        }
        #endregion

        #region CopyManualOverridesToMemberValues

        /// <summary>
        /// Runs the subclass hook for this command, then recurses through the values of
        /// SubCommandsKeyedByID rather than SubCommands, skipping null entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CopyManualOverridesToMemberValues(bool a_bRecursive)
        {
            CopyManualOverridesToMemberValuesHelper();

            if (!a_bRecursive)
                return;

            foreach (BaseCommand bc in SubCommandsKeyedByID.Values)
            {
                if (bc == null)
                    continue;
                bc.CopyManualOverridesToMemberValues(a_bRecursive);
            }
        }
        #endregion

        #region GetFirstSubCommand

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseCommand GetFirstSubCommand()
        {
            if (SubCommands.Count == 0)
                return null;
            return SubCommands[0];
        }
        #endregion

        #region GetDeepestDescendent

        /// <summary>
        /// Depth is measured only along each child's chain of first sub-commands, and the child
        /// with the longest chain wins, ties going to the earlier one. Example: if A has the chain
        /// A1, A2 (depth 2) and B has B1 (depth 1), A is chosen and its own deepest descendant is
        /// returned. The result is null when there are no sub-commands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual BaseCommand GetDeepestDescendent()
        {
            BaseCommand bcDeepestDescendent = null;

            if (SubCommands.Count > 0)
            {
                int iDeepest = -1;

                foreach (BaseCommand bcSubCommand in SubCommands)
                {
                    int iSubDeepest = 0;
                    BaseCommand bc = bcSubCommand;

                    while ((bc = bc.GetFirstSubCommand()) != null)
                        iSubDeepest++;

                    if (iSubDeepest > iDeepest)
                    {
                        // When the chosen child has no sub-commands of its own, the recursive call
                        // gives null and the child itself is used.
                        bcDeepestDescendent = bcSubCommand.GetDeepestDescendent();

                        if (bcDeepestDescendent != bcSubCommand)
                        {
                            if (bcDeepestDescendent == null)
                                bcDeepestDescendent = bcSubCommand;
                            iDeepest = iSubDeepest;
                        }
                    }
                }
            }

            return bcDeepestDescendent;
        }
        #endregion

        #region GetPreviousCommand/GetNextCommand

        /// <summary>
        /// The base has no neighbours in navigation order; overrides supply them, and null means
        /// none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual BaseCommand GetPreviousCommand(bool a_bUseDisplayPages, List<PageCommand> a_DisplayPages)
        {
            return null;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual BaseCommand GetNextCommand(EngineNavigation a_Navigation)
        {
            return null;
        }
        #endregion

        #region ClearAllSubCommands

        /// <summary>
        /// Only SubCommands and HiddenSubCommands are emptied. The removed commands keep their
        /// ParentCommand, neither PostRemoveSubCommand nor unloading runs, and
        /// ComboBoxButtonCommands is left as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearAllSubCommands()
        {
            SubCommands.Clear();
            HiddenSubCommands.Clear();
        }
        #endregion

        #region AddHiddenSubCommand

        /// <summary>
        /// Refuses null and entries already present, and asks AddSubCommandPreHelper like a normal
        /// add. Unlike AddSubCommand, it does not set ParentCommand, run the parent helpers or set
        /// change flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool AddHiddenSubCommand(BaseCommand a_SubCommand)
        {
            if (a_SubCommand == null ||
                this.HiddenSubCommands.Contains(a_SubCommand) == true)
                return false;
            if (AddSubCommandPreHelper(a_SubCommand) == false)
                return false;
            this.HiddenSubCommands.Add(a_SubCommand);
            return true;
        }
        #endregion

        #region AddSubCommandPreHelper

        /// <summary>
        /// Runs before the child enters any list, for both normal and hidden adds; returning false
        /// refuses the child.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool AddSubCommandPreHelper(BaseCommand a_SubCommand)
        {
            return true;
        }
        #endregion

        #region AddSubCommandPostHelper

        /// <summary>
        /// Runs after the child is in SubCommands and has inherited its context; returning false
        /// makes AddSubCommand undo the add.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool AddSubCommandPostHelper(BaseCommand a_SubCommand)
        {
            return true;
        }
        #endregion

        #region AddedToParentCommandPreHelper

        /// <summary>
        /// Copies context down from the parent, then repeats the call for every sub-command and
        /// combo box button with this command as their parent. A subtree attached late thus picks
        /// up the page, form, engine and bounds of its new ancestors. Any false stops the walk and
        /// is returned, leaving earlier children already updated. With a null parent nothing is
        /// copied and only the walk runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool AddedToParentCommandPreHelper(BaseCommand a_ParentCommand)
        {
            if (a_ParentCommand != null)
            {
                // A command added to a page belongs to that page, as one added to a form belongs to that form.
                this.PageCommand = (a_ParentCommand as PageCommand) ?? a_ParentCommand.PageCommand;
                this.FormCommand = (a_ParentCommand as FormCommand) ?? a_ParentCommand.FormCommand;
                this.ParentReportEngine = a_ParentCommand.ParentReportEngine;
                // Every command starts with its parent's page rectangle as its own box.
                this.CommandPageX1 = a_ParentCommand.CommandPageX1;
                this.CommandPageX2 = a_ParentCommand.CommandPageX2;
                this.CommandPageY1 = a_ParentCommand.CommandPageY1;
                this.CommandPageY2 = a_ParentCommand.CommandPageY2;
            }

            foreach (BaseCommand bc in SubCommands)
            {
                if (!bc.AddedToParentCommandPreHelper(this))
                    return false;
            }

            foreach (BaseCommand bc in ComboBoxButtonCommands)
            {
                if (!bc.AddedToParentCommandPreHelper(this))
                    return false;
            }

            return true;
        }
        #endregion

        #region AddedToParentCommandPostHelper

        /// <summary>
        /// Runs once the command is attached and reported to the page; it walks the same children
        /// and combo box buttons as the pre-helper and stops at the first false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool AddedToParentCommandPostHelper()
        {
            foreach (BaseCommand bc in SubCommands)
            {
                if (!bc.AddedToParentCommandPostHelper())
                    return false;
            }

            foreach (BaseCommand bc in ComboBoxButtonCommands)
            {
                if (!bc.AddedToParentCommandPostHelper())
                    return false;
            }

            return true;
        }
        #endregion

        #region AddSubCommand

        /// <summary>
        /// AutoAddSubCommands decides whether the child is appended (true) or put at the front
        /// (false), and the children are reordered afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddSubCommand(BaseCommand a_SubCommand)
        {
            return AddSubCommand(a_SubCommand, AutoAddSubCommands, true);
        }


        /// <summary>
        /// Same placement rule as the overload above; a_bOrderSubCommands decides whether
        /// OrderSubCommands runs after a successful add.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddSubCommand(BaseCommand a_SubCommand, bool a_bOrderSubCommands)
        {
            return AddSubCommand(a_SubCommand, AutoAddSubCommands, a_bOrderSubCommands);
        }


        /// <summary>
        /// Without a form the unit is Unknown, which the callers pass on as their default
        /// measurement unit.
        /// </summary>
        public Utility.MeasurementUnits FormDefaultMeasurementUnits
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.FormCommand != null)
                    return this.FormCommand.DefaultMeasurementUnits;
                else
                    return Utility.MeasurementUnits.Unknown;
            }
        }


        /// <summary>
        /// Attaches a child, in this order: refuse duplicates, apply the container rules, place it,
        /// link it, run the helpers, report it to the page, order, and mark the change. Any helper
        /// failure undoes the placement and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool AddSubCommand(
            BaseCommand a_SubCommand,
            bool a_bForceAutoAddToParentFlag,
            bool a_bOrderSubCommands)
        {
            // Contains compares with Equals, so a command of the same type and CommandID already
            // in the list counts as a duplicate.
            if (a_SubCommand == null ||
                this.SubCommands.Contains(a_SubCommand) == true)
                return false;

            // On a page, CheckCorrectSubCommand is called with the most specific known type of the
            // child; the first matching test in this chain wins.
            if (this is PageCommand)
            {
                PageCommand pg = (PageCommand)this;
                if (a_SubCommand is LineCommand)
                    pg.CheckCorrectSubCommand<LineCommand>();
                else if (a_SubCommand is RectangleCommand)
                    pg.CheckCorrectSubCommand<RectangleCommand>();
                else if (a_SubCommand is BarcodeCommand)
                    pg.CheckCorrectSubCommand<BarcodeCommand>();
                else if (a_SubCommand is TextCommand)
                    pg.CheckCorrectSubCommand<TextCommand>();
                else if (a_SubCommand is GenericEditCommand)
                    pg.CheckCorrectSubCommand<GenericEditCommand>();
                else if (
                    (a_SubCommand is BaseFieldCommand) &&
                    (a_SubCommand is CheckBoxRadioButtonBaseCommand) == false)
                {
                    // A text field on a page is wrapped in a new GenericEditCommand, and that
                    // wrapper, not the text field, is what gets added and linked.
                    if (a_SubCommand is TextFieldCommand)
                    {
                        a_SubCommand = new GenericEditCommand((TextFieldCommand)a_SubCommand);
                        pg.CheckCorrectSubCommand<GenericEditCommand>();
                    }
                    else
                        pg.CheckCorrectSubCommand<BaseFieldCommand>();
                }
                else
                    pg.CheckCorrectSubCommand<BaseCommand>();
            }
            else if (this is RectangleCommand)
            {
                // A rectangle only accepts text fields; any other child is refused before any hook
                // runs.
                if (!(a_SubCommand is TextFieldCommand))
                    return false;
            }

            if (AddSubCommandPreHelper(a_SubCommand) == false)
                return false;

            if (a_bForceAutoAddToParentFlag)
                this.SubCommands.Add(a_SubCommand);
            else
                this.SubCommands.Insert(0, a_SubCommand);

            // SubCommandLoadOrderCount is taken back only on the failure path below;
            // RemoveSubCommand does not lower it.
            this.SubCommandLoadOrderCount++;
            a_SubCommand.ParentCommand = this;

            // Each later step runs only if the previous one succeeded: the child's pre-helper,
            // this command's post-helper, the page notification, then the child's post-helper.
            bool bSucceeded = a_SubCommand.AddedToParentCommandPreHelper(this);

            if (bSucceeded)
                bSucceeded = AddSubCommandPostHelper(a_SubCommand);

            if (bSucceeded)
            {
                if (this.PageCommand != null)
                    this.PageCommand.PerformOnSubCommandChanged(a_SubCommand, this);

                bSucceeded = a_SubCommand.AddedToParentCommandPostHelper();
            }

            // The rollback first runs this command's own pre-helper with no parent, which
            // re-applies the pre-helper to each sub-command, including the new one still in the
            // list. Only then is the new command unlinked and removed.
            if (!bSucceeded)
            {
                AddedToParentCommandPreHelper(null);
                a_SubCommand.ParentCommand = null;
                this.SubCommands.Remove(a_SubCommand);
                this.SubCommandLoadOrderCount--;

                return false;
            }

            if (a_bOrderSubCommands)
                OrderSubCommands();

            // A successful add marks the command with SubCommandChanged and with the StateFlags
            // and Value change types.
            this.SubCommandChanged = true;

            this.ChangeType |= ChangeTypes.StateFlags;
            this.ChangeType |= ChangeTypes.Value;

            return true;
        }
        #endregion

        #region OrderHiddenSubCommands

        /// <summary>
        /// Uses the same reordering as OrderSubCommands, applied to HiddenSubCommands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OrderHiddenSubCommands()
        {
            int iDesiredIndex = 0;
            for (int iIndex = 0; iIndex < this.HiddenSubCommands.Count; ++iIndex)
            {
                for (int iNextIndex = iIndex; iNextIndex < this.HiddenSubCommands.Count; ++iNextIndex)
                {
                    BaseCommand bc = this.HiddenSubCommands[iNextIndex];
                    if (bc.IndexInParent == iDesiredIndex)
                    {
                        this.HiddenSubCommands.RemoveAt(iNextIndex);
                        this.HiddenSubCommands.Insert(iIndex, bc);
                        break;
                    }
                }
                ++iDesiredIndex;
            }
        }

        #endregion

        #region OrderSubCommands

        /// <summary>
        /// For each position i, the first command at or after i whose IndexInParent equals i is
        /// moved to position i. Example: indexes [2, 0, 1] become [0, 2, 1] and then [0, 1, 2]. A
        /// position with no matching index keeps whatever is there, and with duplicate indexes the
        /// earliest one wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OrderSubCommands()
        {
            int iDesiredIndex = 0;
            for (int iIndex = 0; iIndex < this.SubCommands.Count; ++iIndex)
            {
                for (int iNextIndex = iIndex; iNextIndex < this.SubCommands.Count; ++iNextIndex)
                {
                    BaseCommand bc = this.SubCommands[iNextIndex];
                    if (bc.IndexInParent == iDesiredIndex)
                    {
                        this.SubCommands.RemoveAt(iNextIndex);
                        this.SubCommands.Insert(iIndex, bc);
                        break;
                    }
                }
                ++iDesiredIndex;
            }
        }
        #endregion

        #region PostRemoveSubCommand

        /// <summary>
        /// Runs after a command leaves SubCommands or HiddenSubCommands, and its result becomes the
        /// remove method's result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool PostRemoveSubCommand(BaseCommand a_SubCommand)
        {
            return true;
        }
        #endregion

        #region RemoveSubCommand

        /// <summary>
        /// Removes the child from the list and runs PostRemoveSubCommand. The child's
        /// ParentCommand, the load-order count and the change flags are left as they were.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveSubCommand(BaseCommand a_SubCommand)
        {
            if (this.SubCommands.Remove(a_SubCommand) == false)
                return false;
            return PostRemoveSubCommand(a_SubCommand);
        }
        #endregion

        #region RemoveHiddenSubCommand

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool RemoveHiddenSubCommand(BaseCommand a_SubCommand)
        {
            if (this.HiddenSubCommands.Remove(a_SubCommand) == false)
                return false;
            return PostRemoveSubCommand(a_SubCommand);
        }
        #endregion

        #region [Auto-add] AutoAddToParentCommand, AutoAddSubCommands

        /// <summary>
        /// Read by XmlNodeToCommand to decide whether to offer the new command to its parent
        /// through AddSubCommand.
        /// </summary>
        protected virtual bool AutoAddToParentCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }


        /// <summary>
        /// true appends new children at the end and false inserts them at index 0; OrderSubCommands
        /// can still move them afterwards.
        /// </summary>
        protected virtual bool AutoAddSubCommands
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }
        #endregion

        #region ReportEngineCommandTypes

        private static Hashtable ReportEngineCommandTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return sm_ReportEngineCommandTypes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { sm_ReportEngineCommandTypes = value; }
        }
        #endregion

        #region ParentReportEngine

        /// <summary>
        /// When unset, the engine is taken from FormCommand and cached. A page command never looks
        /// it up this way, and a non-page command without a form gets null.
        /// </summary>
        public ReportEngine ParentReportEngine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (m_ParentReportEngine == null)
                {
                    if (this is PageCommand == false)
                    {
                        if (this.FormCommand == null)
                            return null;
                        m_ParentReportEngine = this.FormCommand.ParentReportEngine;
                    }
                }
                return m_ParentReportEngine;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ParentReportEngine = value; }
        }

        #endregion

        #region ContainsContent

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool ContainsContent(string a_strContent, bool a_bIgnoreCase)
        {
            return false;
        }
        #endregion

        #region GetSiblingField

        /// <summary>
        /// Climbs the HiddenParentCommand chain, not ParentCommand, looking for a field whose name
        /// matches case-insensitively, and gives null at the first RectangleCommand or at the end
        /// of the chain. If this command itself matches, it is returned at once. If the match was
        /// found k steps up, the search climbs up to k further steps: a same-named field there wins
        /// immediately; otherwise, after the last step, the latest same-named sub-command seen on
        /// the way, or else the match itself, is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseFieldCommand GetSiblingField(string a_strFieldName)
        {
            BaseCommand bc = this;
            int iIndex = -1;
            while (bc != null)
            {
                ++iIndex;
                if (bc is BaseFieldCommand)
                {
                    BaseFieldCommand bfc = (BaseFieldCommand)bc;
                    if (StringHelpers.EqualsIgnoreCase(bfc.CommandName, a_strFieldName) == false)
                    {
                        bc = bc.HiddenParentCommand;
                        continue;
                    }

                    if (iIndex == 0)
                        return bfc;

                    BaseFieldCommand bfc_last = bfc;
                    for (int iIndex2 = iIndex; iIndex2 > 0; --iIndex2)
                    {
                        bc = bc.HiddenParentCommand;
                        if (bc is BaseFieldCommand && StringHelpers.EqualsIgnoreCase((bc as BaseFieldCommand).CommandName, a_strFieldName))
                        {
                            return bc as BaseFieldCommand;
                        }
                        if (iIndex2 == 1)
                            return bfc_last;

                        // Each intermediate level's sub-commands are cast to BaseFieldCommand by
                        // the foreach, so every one of them must be a field.
                        foreach (BaseFieldCommand bfc_found in bc.SubCommands)
                        {
                            if (StringHelpers.EqualsIgnoreCase(bfc_found.CommandName, a_strFieldName) == false)
                                continue;
                            bfc_last = bfc_found;
                            break;
                        }
                    }
                    return null;
                }

                if (bc is RectangleCommand)
                    return null;
                bc = bc.HiddenParentCommand;
            }
            return null;
        }

        #endregion

        #region TriedParentForm

        private bool TriedParentForm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bTriedParentForm; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bTriedParentForm = value; }
        }
        #endregion

        #region ParentPopup

        public PopupCommand ParentPopup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ParentPopup; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ParentPopup = value; }
        }
        #endregion

        #region CommandName

        /// <summary>
        /// Compared case-insensitively by the field lookups and by GetHierarchyKey; a null name
        /// makes GetHierarchyKey return null.
        /// </summary>
        public string CommandName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strCommandName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strCommandName = value; }
        }
        #endregion

        #region GetHierarchyKey

        /// <summary>
        /// Builds a path-like key by walking up ParentCommand. Parent names are prefixed only once
        /// an ancestor with the same name (case-insensitive, trimmed) has been met; before that the
        /// key stays the bare name. From then on every further ancestor bumps the trailing [n].
        /// Example: A under A under R gives A[1], then A/A[1], then A/A[2] at R, and the walk ends
        /// because R has no parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetHierarchyKey()
        {
            bool bDuplicate = false;
            string strCommandNameInKey = CommandName;
            BaseCommand bcCurrent = ParentCommand;
            int iParentIndex = IndexInParent;
            int iGrandParentIndex;
            string strGrandParentName;

            do
            {
                // The loop ends once the name is null or no ancestor is left.
                if ((strCommandNameInKey == null) || (bcCurrent == null))
                    break;

                iGrandParentIndex = iParentIndex;
                iParentIndex = bcCurrent.IndexInParent;
                strGrandParentName = bcCurrent.CommandName;
                bcCurrent = bcCurrent.ParentCommand;

                if (!StringHelpers.EqualsIgnoreCaseTrim(strCommandNameInKey, strGrandParentName))
                {
                    if (!bDuplicate)
                        continue;
                }

                // A key whose third-to-last character is '[' is treated as ending in a one-digit
                // index. Parsing takes that single character, so a non-digit there throws, is
                // caught, and leaves the key unchanged.
                if (strCommandNameInKey.Length >= 3 && strCommandNameInKey[strCommandNameInKey.Length - 3] == '[')
                {
                    try
                    {
                        int iIndex;
                        if (bDuplicate)
                        {
                            iIndex = Int32.Parse(strCommandNameInKey[strCommandNameInKey.Length - 2].ToString()) + 1;
                        }
                        else
                        {
                            iIndex = 1;
                            bDuplicate = true;
                        }
                        strCommandNameInKey =
                            strCommandNameInKey.Substring(0, strCommandNameInKey.Length - 3) +
                            "[" + iIndex.ToString() + "]";
                    }
                    catch { }
                }
                else
                {
                    strCommandNameInKey += "[1]";
                    bDuplicate = true;
                }

                // The topmost ancestor's name is never prefixed; the next pass ends the loop.
                if (bcCurrent == null)
                    continue;

                strCommandNameInKey = strGrandParentName + "/" + strCommandNameInKey;
            }
            while (true);

            return strCommandNameInKey;
        }
        #endregion

        #region IndexInParent

        /// <summary>
        /// The target position among siblings, read by OrderSubCommands and OrderHiddenSubCommands;
        /// the default of 0 asks for the first slot.
        /// </summary>
        public int IndexInParent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_iIndexInParent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_iIndexInParent = value; }
        }
        #endregion

        #region CommandTag

        /// <summary>
        /// A non-null tag also registers the field under it in the form's FieldListByTag when it is
        /// loaded from XML.
        /// </summary>
        public string CommandTag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strCommandTag; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strCommandTag = value; }
        }
        #endregion

        #region ParentCommand

        /// <summary>
        /// Set by AddSubCommand and cleared when an add fails. HideOnScreen, HideOnPrinter,
        /// GetHierarchyKey and the GetParent*Command walks all follow it.
        /// </summary>
        public BaseCommand ParentCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_ParentCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ParentCommand = value; }
        }
        #endregion

        #region HiddenParentCommand

        /// <summary>
        /// A chain separate from ParentCommand, followed by GetSiblingField; AddHiddenSubCommand
        /// does not set it.
        /// </summary>
        public BaseCommand HiddenParentCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_HiddenParentCommand; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_HiddenParentCommand = value; }
        }
        #endregion

        #region LoadOrder

        public int LoadOrder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_iLoadOrder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_iLoadOrder = value; }
        }
        #endregion

        #region SubCommandLoadOrderCount

        /// <summary>
        /// Raised by each attempted AddSubCommand and lowered again when the attempt fails.
        /// </summary>
        public int SubCommandLoadOrderCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_iSubCommandLoadOrderCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_iSubCommandLoadOrderCount = value; }
        }
        #endregion

        #region CommandPageX1

        /// <summary>
        /// X1/Y1 and X2/Y2 are the low and high corners of the command's box.
        /// FindCommandAtPagePosition treats the box as half-open, [X1, X2) by [Y1, Y2), and
        /// AddedToParentCommandPreHelper copies all four corners from the parent.
        /// </summary>
        public double CommandPageX1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_dCommandPageX1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_dCommandPageX1 = value; }
        }
        #endregion

        #region CommandPageY1

        public double CommandPageY1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_dCommandPageY1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_dCommandPageY1 = value; }
        }
        #endregion

        #region CommandPageX2

        public double CommandPageX2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_dCommandPageX2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_dCommandPageX2 = value; }
        }
        #endregion

        #region CommandPageY2

        public double CommandPageY2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_dCommandPageY2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_dCommandPageY2 = value; }
        }
        #endregion

        #region ChangeType

        /// <summary>
        /// True for any nonzero ChangeType, including or-ed combinations that match no named
        /// member.
        /// </summary>
        public bool Changed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (m_ChangeType > ChangeTypes.Null); }
        }

        public virtual ChangeTypes ChangeType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ChangeType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ChangeType = value; }
        }
        #endregion

        #region CalcWasCauseOfChange

        public bool CalcWasCauseOfChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bCalcWasCauseOfChange; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bCalcWasCauseOfChange = value; }
        }
        #endregion

        #region SubCommandChanged

        public bool SubCommandChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bSubCommandChanged; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bSubCommandChanged = value; }
        }
        #endregion

        #region User-only Data

        /// <summary>
        /// The Dictionary indexer throws KeyNotFoundException for a user ID with no entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetUserData(Guid a_gUserID)
        {
            return UserDataByUserID[a_gUserID];
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUserData(Guid a_gUserID, object a_Data)
        {
            UserDataByUserID[a_gUserID] = a_Data;
        }


        /// <summary>
        /// On first read this takes a copy of the form's dictionary, so it snapshots the form's
        /// entries at that moment. Later writes here do not reach the form, and later form changes
        /// are not seen. Without a form it starts empty.
        /// </summary>
        protected Dictionary<Guid, object> UserDataByUserID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (m_dcUserDataByUserID == null)
                {
                    Dictionary<Guid, object> dcUserDataByUserID = new Dictionary<Guid, object>();
                    if (FormCommand != null)
                    {
                        dcUserDataByUserID = new Dictionary<Guid, object>(FormCommand.UserDataByUserID);
                    }

                    m_dcUserDataByUserID = dcUserDataByUserID;
                }

                return m_dcUserDataByUserID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_dcUserDataByUserID = value; }
        }
        #endregion

        #region Device (Printer) Data

        /// <summary>
        /// The Dictionary indexer throws KeyNotFoundException for a device ID with no entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetDeviceData(Guid a_gDeviceID)
        {
            return DeviceDataByDeviceID[a_gDeviceID];
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDeviceData(Guid a_gDeviceID, object a_Data)
        {
            DeviceDataByDeviceID[a_gDeviceID] = a_Data;
        }


        /// <summary>
        /// Copied from the form on first read, like UserDataByUserID: a snapshot, not shared, and
        /// empty when there is no form.
        /// </summary>
        protected Dictionary<Guid, object> DeviceDataByDeviceID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (m_dcDeviceDataByDeviceID == null)
                {
                    Dictionary<Guid, object> dcDeviceDataByDeviceID = new Dictionary<Guid, object>();
                    if (FormCommand != null)
                    {
                        dcDeviceDataByDeviceID = new Dictionary<Guid, object>(FormCommand.DeviceDataByDeviceID);
                    }
                    m_dcDeviceDataByDeviceID = dcDeviceDataByDeviceID;
                }

                return m_dcDeviceDataByDeviceID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_dcDeviceDataByDeviceID = value; }
        }
        #endregion

        #region HideOnScreen/HideOnPrinter

        /// <summary>
        /// An unset value asks the parent, recursively, and the top of the chain defaults to false.
        /// So setting it on a page hides every descendant that has not set its own value.
        /// </summary>
        public virtual bool HideOnScreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (hideOnScreen == null)
                {
                    if (ParentCommand != null)
                        return ParentCommand.HideOnScreen;
                    return false;
                }
                return hideOnScreen == true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { hideOnScreen = value; }
        }

        /// <summary>
        /// Follows the same inheritance rule as HideOnScreen, using the separate printer flag.
        /// </summary>
        public virtual bool HideOnPrinter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (hideOnPrinter == null)
                {
                    if (ParentCommand != null)
                        return ParentCommand.HideOnPrinter;
                    return false;
                }
                return hideOnPrinter == true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { hideOnPrinter = value; }
        }
        #endregion

        #region CommandID

        /// <summary>
        /// The backing field is nullable, but the constructor and setter only ever store a value,
        /// so the cast always succeeds.
        /// </summary>
        public Guid CommandID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Guid)m_guidCommandID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_guidCommandID = value; }
        }
        #endregion

        #region SubCommands

        /// <summary>
        /// The setter swaps the whole list; code holding the old list keeps seeing the old
        /// contents.
        /// </summary>
        public ThreadSafeList<BaseCommand> SubCommands
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SubCommands; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SubCommands = value; }
        }
        #endregion

        #region ComboBoxButtonCommands

        /// <summary>
        /// Visited alongside SubCommands by both AddedToParentCommand helpers and by UnloadCommand.
        /// </summary>
        public List<BaseCommand> ComboBoxButtonCommands
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ComboBoxButtonCommands; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ComboBoxButtonCommands = value; }
        }
        #endregion

        #region GetLastSubCommand

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseCommand GetLastSubCommand()
        {
            if (this.SubCommands.Count == 0)
                return null;
            return this.SubCommands[this.SubCommands.Count - 1];
        }
        #endregion

        #region HiddenSubCommands

        public List<BaseCommand> HiddenSubCommands
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_HiddenSubCommands; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_HiddenSubCommands = value; }
        }
        #endregion

        #region SubCommandsKeyedByID

        /// <summary>
        /// The dictionary whose values CopyManualOverridesToMemberValues walks recursively.
        /// </summary>
        private ThreadSafeDictionary<Guid, BaseCommand> SubCommandsKeyedByID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SubCommandsKeyedByID; }
        }
        #endregion

        #region MemberValuesKeyedByName

        protected Dictionary<string, ScriptPart> MemberValuesKeyedByName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_MemberValuesKeyedByName; }
        }
        #endregion

        #region ParameterOrderList

        /// <summary>
        /// Null until it is assigned; the constructor does not create it.
        /// </summary>
        internal Dictionary<string, int> ParameterOrderList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ParameterOrderList; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ParameterOrderList = value; }
        }
        #endregion

        #region [CommandList] AllowedSubCommandTypes, NotAllowedSubCommandTypes

        internal virtual ThreadSafeList<System.Type> AllowedSubCommandTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return BaseCommand.sm_EmptyArrayList; }
        }


        /// <summary>
        /// A new empty ArrayList is made on each read, so changes made to the returned list are
        /// lost.
        /// </summary>
        internal virtual ArrayList NotAllowedSubCommandTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new ArrayList(); }
        }
        #endregion


        /// <summary>
        /// The foreach casts each sub-command to BaseFieldCommand, so every sub-command must be a
        /// field or an InvalidCastException is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ExpandSubOuterBoundsAsNeeded(ref PageRectangle ar_PageCoordinate, PageCommand a_Page)
        {
            foreach (BaseFieldCommand bfc in SubCommands)
                bfc.ExpandOuterBoundsAsNeeded(ref ar_PageCoordinate, a_Page);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void ExpandOuterBoundsAsNeeded(ref PageRectangle ar_PageCoordinate, PageCommand a_Page)
        {
        }

        #region GetParentPageCommand/GetParentPopupCommand/GetParentPopupOrPageCommand

        /// <summary>
        /// The walk starts at this command itself, so a page returns itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PageCommand GetParentPageCommand()
        {
            BaseCommand bc = this;
            while (bc != null)
            {
                if (bc is PageCommand)
                    return (PageCommand)bc;
                bc = bc.ParentCommand;
            }
            return null;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public PopupCommand GetParentPopupCommand()
        {
            BaseCommand bc = this;
            while (bc != null)
            {
                if (bc is PopupCommand)
                    return (PopupCommand)bc;
                bc = bc.ParentCommand;
            }
            return null;
        }


        /// <summary>
        /// The nearest popup anywhere up the chain wins. Without one, the page highest up the chain
        /// is returned, because bcBest keeps being replaced while climbing. Example: a field on
        /// page P2 inside page P1, with no popup, gives P1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseCommand GetParentPopupOrPageCommand()
        {
            BaseCommand bc = this;
            BaseCommand bcBest = null;

            while (bc != null)
            {
                if (bc is PopupCommand)
                    return bc;
                if (bc is PageCommand)
                    bcBest = bc;
                bc = bc.ParentCommand;
            }
            return bcBest;
        }
        #endregion

        #region FindFieldCommandAtPagePosition/FindCommandAtPagePosition

        /// <summary>
        /// A GenericEditCommand hit is unwrapped to its field only when its editfield member holds
        /// exactly one sub-part whose value is a BaseFieldCommand; any other hit that is not a
        /// field gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseFieldCommand FindFieldCommandAtPagePosition(double a_dX, double a_dY, bool a_bIncludeSubNodes, bool a_bSelectionBeginEndMode)
        {
            BaseCommand bc = FindCommandAtPagePosition(a_dX, a_dY, a_bIncludeSubNodes, a_bSelectionBeginEndMode);
            if (bc == null)
                return null;
            if (bc is BaseFieldCommand)
                return (BaseFieldCommand)bc;
            if (!(bc is GenericEditCommand))
                return null;
            ScriptPart mv = bc.GetMemberValue("editfield");
            if (mv == null || mv.SubPartsList == null || mv.SubPartsList.Count != 1)
                return null;
            return mv.SubPartsList[0].ValueDataObject as BaseFieldCommand;
        }


        /// <summary>
        /// Returns the deepest suitable command at the point, or null when the point is outside
        /// this command or this command cannot be picked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseCommand FindCommandAtPagePosition(double a_dX, double a_dY, bool a_bIncludeSubNodes, bool a_bSelectionBeginEndMode)
        {
            // The box is half-open, so a point exactly on X2 or Y2 misses.
            if (this.CommandPageX1 > a_dX || this.CommandPageX2 <= a_dX ||
                this.CommandPageY1 > a_dY || this.CommandPageY2 <= a_dY)
                return null;

            // A non-selectable command is still picked in selection begin/end mode if it is a
            // field whose name matches the engine's highlighted field, ignoring case.
            if (!Selectable)
            {
                bool bSelectable = false;

                if (a_bSelectionBeginEndMode == true &&
                    this is BaseFieldCommand)
                {
                    BaseFieldCommand bfHighlightedField = ParentReportEngine.bfHighlightedField;

                    if (bfHighlightedField != null &&
                        StringHelpers.EqualsIgnoreCase(((BaseFieldCommand)this).CommandName, bfHighlightedField.CommandName) == true)
                    {
                        bSelectable = true;
                    }
                }

                if (bSelectable == false)
                    return null;
            }

            BaseCommand bc = this;

            if (a_bIncludeSubNodes)
            {
                // Later sub-commands are tried first. A selectable or read-only hit is returned at
                // once; any other hit replaces bc, so the last such hit in this reversed order,
                // the earliest in the list, becomes the result when nothing better is found.
                for (int j = SubCommands.Count - 1; j >= 0; --j)
                {
                    BaseCommand bcSub = SubCommands[j];

                    if (a_bSelectionBeginEndMode)
                    {
                        if (bcSub is CheckBoxRadioButtonBaseCommand)
                        {
                            // In selection begin/end mode a check box or radio button is tested
                            // with closed bounds, so its edges count, and is returned directly
                            // without asking its own sub-commands.
                            if (bcSub.CommandPageX1 > a_dX || bcSub.CommandPageX2 < a_dX ||
                                bcSub.CommandPageY1 > a_dY || bcSub.CommandPageY2 < a_dY)
                                continue;
                            return bcSub;
                        }
                    }

                    bcSub = bcSub.FindCommandAtPagePosition(a_dX, a_dY, a_bIncludeSubNodes, a_bSelectionBeginEndMode);

                    if (bcSub != null)
                    {
                        if (bcSub.Selectable || bcSub.ReadOnly)
                            return bcSub;
                        bc = bcSub;
                    }
                }
            }

            return bc;
        }
        #endregion

        #region PostTrackCommand

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool PostTrackCommand(XmlNode a_Node)
        {
            return true;
        }
        #endregion

        #region PreAddSubCommands/PostAddSubCommands/PostValidateSubCommands

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool PreAddSubCommands(XmlNode a_Node)
        {
            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool PostAddSubCommands(XmlNode a_Node)
        {
            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool PostValidateSubCommands(XmlNode a_Node)
        {
            return true;
        }
        #endregion

        #region UnloadCommand()

        /// <summary>
        /// The subclass helper runs first, then the command is untracked from its page, then
        /// SubCommands and ComboBoxButtonCommands are unloaded recursively. HiddenSubCommands are
        /// not visited, and the lists themselves are not emptied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnloadCommand()
        {
            UnloadCommandHelper();

            if (this.PageCommand != null)
            {
                this.PageCommand.UntrackCommand(this);
            }

            foreach (BaseCommand Command in SubCommands)
            {Command.UnloadCommand();}
            foreach (BaseCommand Command in ComboBoxButtonCommands)
            {Command.UnloadCommand();}
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void UnloadCommandHelper()
        {

        }
        #endregion
    }
}
