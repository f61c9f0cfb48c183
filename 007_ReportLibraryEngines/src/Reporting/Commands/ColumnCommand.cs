using System;

using System.Xml;
using System.Drawing.Drawing2D;

using ReportLibrary.Engines.Reporting.XmlConstants;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// The command that holds the x,x2 of a table column
    /// </summary>
    public class ColumnCommand : BaseCommand
    {
        #region Local variables

        private double m_dX;
        private double m_dX2;

        internal double X
        {
            get { return m_dX; }
            // Both edges are rounded to whole units on assignment, so Width is always a whole
            // number. Example: X 10.4 and X2 30.6 store 10 and 31, giving a width of 21.
            set { m_dX = Math.Round(value); }
        }

        internal double X2
        {
            get { return m_dX2; }
            set { m_dX2 = Math.Round(value); }
        }

        //-------------------------------------------------------------
        /// <summary>
        /// Gets/Sets the width (X2-X)
        /// </summary>
        public double Width
        {
            get { return X2 - X; }
            // Keeps X and moves X2; X2 is rounded, so a width of 20.5 from X 10 stores X2 as 30 or
            // 31 by banker's rounding (30.5 gives 30).
            set { X2 = X + value; }
        }

        #endregion

        #region Local interface

        //-------------------------------------------------------------
        /// <summary>
        /// Stores the x and x2 attributes of a column
        /// </summary>
        /// <param name="a_ReportEngine"></param>
        /// <param name="a_FutureParentCommand"></param>
        /// <param name="a_XmlAttribute"></param>
        /// <returns></returns>
        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine,
                                                   BaseCommand a_FutureParentCommand,
                                                   XmlAttribute a_XmlAttribute)
        {
            // Return if the attribute was processed already
            if (base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute) == true) return true;

            if (a_XmlAttribute.Name == XmlString.A_X ||
                a_XmlAttribute.Name == XmlString.A_X2)
            {
                // Stored under the lower-cased name, so lookups must use lower-case keys. The m_dX
                // and m_dX2 fields are not set here.
                Attributes[a_XmlAttribute.Name.ToLower()] = new AttributeValue(a_XmlAttribute.Name.ToLower(), a_XmlAttribute.Value);
                return true;
            }

            return false;
        }
        //-------------------------------------------------------------
        /// <summary>
        /// Defualt constructor.
        /// </summary>
        public ColumnCommand()
            : base()
        {
            m_dX = 0;
            m_dX2 = 0;
        }

        #endregion
    }
}
