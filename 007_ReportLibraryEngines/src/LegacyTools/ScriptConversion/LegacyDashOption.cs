/*
 * Stores a dash length and a dash gap as two plain integer settings, in addition to what the
 * LegacyOption base holds.
 */
using System;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    public class LegacyDashOption : LegacyOption
    {
        private Int32 m_iDashLength;
        private Int32 m_iDashGap;

        /// <summary>
        /// No range check is made, so any Int32 is stored as given, including zero or a negative
        /// value.
        /// </summary>
        public Int32 DashLength
        {
            get { return m_iDashLength; }
            set { m_iDashLength = value; }
        }

        public Int32 DashGap
        {
            get { return m_iDashGap; }
            set { m_iDashGap = value; }
        }

        public LegacyDashOption()
        {
        }
    }
}
