using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using ReportLibrary.Engines.Rendering;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// Class to draw any kind of line.
    /// </summary>
    public class LineCommand : BaseGraphicCommand
    {
        // Stock objects:
        [DllImport("gdi32.dll", EntryPoint = "Rectangle")]
        private static extern bool Rectangle(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        /// <summary>
        /// Indices for GetStockObject. HOLLOW_BRUSH is the same stock object as NULL_BRUSH.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetStockObject")]
        private static extern IntPtr GetStockObject(int fnObject);
        private const int WHITE_BRUSH = 0;
        private const int LTGRAY_BRUSH = 1;
        private const int GRAY_BRUSH = 2;
        private const int DKGRAY_BRUSH = 3;
        private const int BLACK_BRUSH = 4;
        private const int NULL_BRUSH = 5;
        private const int HOLLOW_BRUSH = NULL_BRUSH;
        private const int WHITE_PEN = 6;
        private const int BLACK_PEN = 7;
        private const int NULL_PEN = 8;
        private const int OEM_FIXED_FONT = 10;
        private const int ANSI_FIXED_FONT = 11;
        private const int ANSI_VAR_FONT = 12;
        private const int SYSTEM_FONT = 13;
        private const int DEVICE_DEFAULT_FONT = 14;
        private const int DEFAULT_PALETTE = 15;
        private const int SYSTEM_FIXED_FONT = 16;
        private const int DEFAULT_GUI_FONT = 17;
        private const int DC_BRUSH = 18;
        private const int DC_PEN = 19;

        /// <summary>
        /// These three imports are public and static, so other classes can call them without a
        /// LineCommand instance.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SelectObject")]
        public static extern int SelectObject(int hDC, int hObject);
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern int DeleteObject(int hObject);
        [DllImport("gdi32.dll", EntryPoint = "CreateSolidBrush")]
        public static extern int CreateSolidBrush(int crColor);

        /// <summary>Constructor</summary>
        public LineCommand()
        {
        }

        #region "Simple Member Properties"

        /// <summary>
        /// Used to uniquely identify the command during debug and other operations.
        /// </summary>
        /// <returns>A string nicely describing the command.</returns>
        /// <remarks>
        /// *NEVER* From inside ToString(), call any other code that calls ToString().  Even 
        /// if it's exclusively for debugging.
        /// </remarks>
        public override string ToString()
        {
            // Returns only the type name and reads no other member, keeping to the rule in the
            // remarks above.
            return GetType().ToString();
        }
        #endregion

        #region "Command Helpers"

        /// <summary>
        /// Called to make sure that the XML attribute that pertain to the <b>Line</b>
        /// class are added to the object.
        /// </summary>
        /// <param name="a_ReportEngine">Called only so it can validate the file name (when applicable).</param>
        /// <param name="a_FutureParentCommand">This command has not been added yet or this command does not have a physical parent yet, but it's value is not nullable.</param>
        /// <param name="a_XmlAttribute">The XML attribute to be added to this class.</param>
        /// <returns>True if the attribute is correct and was added, false otherwise.</returns>
        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
        {
            return ProcessReflectedXmlAttribute(this, a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
        }
        #endregion

        #region "Sub commands"

        /// <summary>Implements the protected property of this name from the base class.</summary>
        /// <remarks>This routine must not return a null.</remarks>
        /// <remarks>It may return a new instance each time it is called.</remarks>
        private static ThreadSafeList<Type> m_SubCommandTypes;
        private bool m_bCentered;

        /// <summary>
        /// Built on first read and stored in a static field, so every LineCommand shares one list.
        /// Its only entry is null, so the list itself is never null.
        /// </summary>
        internal override ThreadSafeList<Type> AllowedSubCommandTypes 
        {
            get
            {
                if (m_SubCommandTypes == null)
                {
                    m_SubCommandTypes = new ThreadSafeList<Type>();
                    m_SubCommandTypes.Add(null);
                }

                return m_SubCommandTypes;
            }
        }
        #endregion

        #region "Explicit member properties"

        /// <summary>The style of line you wish to draw.</summary>
        /// <remarks>Default for drawing any line is DashStyle.Solid</remarks>
        DashStyle? m_dashStyle = null;
        /// <summary>The style of line you wish to draw.</summary>
        /// <remarks>Default for drawing any line is DashStyle.Solid</remarks>
        [RefCmdInfoAttribute(RefCmdInfoAttribute.CmdValTypes.Enum, RefCmdInfoAttribute.CmdRequired.Optional, "DashStyle.Solid")]
        public DashStyle DashStyle
        {
            get
            {
                // An unset style reads as DashStyle.Solid, which matches the default named in the
                // attribute.
                if (m_dashStyle == null)
                {
                    return DashStyle.Solid;
                }
                else
                {
                    return (DashStyle)m_dashStyle;
                }
            }
            set
            {
                m_dashStyle = value;
            }
        }

        double? m_dblDashLength = null;
        /// <summary>
        /// The attribute limits the value to 0 through Double.MaxValue and lists 0.2 as its
        /// default. The getter itself yields 0.0 until a value is assigned.
        /// </summary>
        [RefCmdInfoAttribute(RefCmdInfoAttribute.CmdValTypes.Float, RefCmdInfoAttribute.CmdRequired.Optional,
            0, Double.MaxValue, 0.2D)]
        public double DashLength
        {
            get
            {
                if (m_dblDashLength == null)
                {
                    return 0.0D;
                }
                else
                {
                    return (double)m_dblDashLength;
                }
            }
            set
            {
                m_dblDashLength = value;
            }
        }

        double? m_dblDashGap = null;
        /// <summary>
        /// The range is 0 through Double.MaxValue, with 0.4 listed in the attribute. The getter
        /// yields 0.0 until a value is assigned.
        /// </summary>
        [RefCmdInfoAttribute(RefCmdInfoAttribute.CmdValTypes.Float, RefCmdInfoAttribute.CmdRequired.Optional,
            0, Double.MaxValue, 0.4D)]
        public double DashGap
        {
            get
            {
                if (m_dblDashGap == null)
                {
                    return 0.0D;
                }
                else
                {
                    return (double)m_dblDashGap;
                }
            }
            set
            {
                m_dblDashGap = value;
            }
        }
#endregion

#region"Rendering implementation"
        /// <summary>
        /// Called to see if this command uses the SizeDimensions update.
        /// </summary>
        /// <remarks>
        /// If it doesn't need it, the engine can skip calling update size dimensions for the 
        /// pass6 size calculations.
        /// </remarks>
        /// <returns>True if this command and it's subcommands need size calculations, false otherwise.</returns>
        public override bool RequiresSizeDimensions { get { return false; } }
#endregion

        /// <summary>
        /// True if the space between the Width and Height are divided in half and if the line belongs in the center.
        /// </summary>
        /// <remarks>
        /// The point is affected only by the <b>Width</b> and <b>Height</b> parameters.
        /// </remarks>
        public bool Centered
        {
            get 
            {
                return (m_bCentered);
            }
        }
    }
}
