using System;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    /// <summary>
    /// This class was added to address compatibility problems with the 'PAGE' legacy command that 
    /// arose from our indexed page upgrade initiative.   It assists with parsing declarations of this class
    /// in script to emulate INS pagination; this allows us to side step much of the resource initialization 
    /// /layout problems introduced by the indexed page initiative.
    /// </summary>
    public class PAGELegacyCommand : LegacyCommand
    {
        private Int32 m_iPageNumber = 0;
        public Int32 PageNumber
        {
            get { return m_iPageNumber; }
            set { m_iPageNumber = value; }
        }
        public PAGELegacyCommand()
        {
            IsAPrintCommand = true;
        }

        /// <summary>
        /// Drops the first four characters and then parses the rest as a whole number, so
        /// non-numeric text throws FormatException. The whole remainder is consumed.
        /// </summary>
        protected override bool ParseHelper(ref string ar_strPostCommandContent)
        {
            // Eat the label...
            ar_strPostCommandContent = ar_strPostCommandContent.Substring(4).TrimStart();

            PageNumber = Convert.ToInt32(ar_strPostCommandContent);
            // Clearing the remainder means no further text on the line is parsed as part of this
            // command.
            ar_strPostCommandContent = string.Empty;

            return true;
        }
    }

    /// <summary>
    /// This class was added to address compatibility problems caused by report developers misusing 
    /// the FORM command, while using a FORM command's DRAW option.
    /// Previous incarnations of our report engine ignored the FORM command's DRAW keyword, but the engine
    /// doesn't today, so we make the engine ignore them again using this legacy command...
    /// </summary>
    public class FORMDRAWLegacyCommand : LegacyFieldCommandBase
    {
        public FORMDRAWLegacyCommand()
        {
            // Marked as a print command; it has no parsing override of its own.
            IsAPrintCommand = true;
        }

    }
}
