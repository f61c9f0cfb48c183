/*
 * Turns a recognised legacy script line into its command object. Each Get*Command builder creates
 * the command class for the line's keyword and hands it to BuildCommand. BuildCommand records the
 * type and the trimmed line, lets the command parse the line through ParseHelper, then reads
 * options from whatever text is left. The line is passed by reference, so ParseHelper can consume
 * part of it and the caller sees what remains. A failed parse yields null instead of a command.
 * Comment lines skip parsing and clear the text entirely.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    /// <summary>
    /// The builders Parse hands a recognised script line to: each makes the command of the
    /// line's keyword, lets it parse the line and reads its options.
    /// </summary>
    public partial class LegacyCommand
    {
        /// <summary>
        /// Backs IsAPrintCommand; it stays false until it is set.
        /// </summary>
        private bool m_bIsAPrintCommand;

        /// <summary>
        /// Runs the parameterless constructor first, then records the command type.
        /// </summary>
        public LegacyCommand(CommandTypes a_CommandType) : this()
        {
            m_CommandType = a_CommandType;
        }

        /// <summary>
        /// True for commands that draw on the printed page (PAGE, FORMDRAW).
        /// </summary>
        public bool IsAPrintCommand
        {
            get { return m_bIsAPrintCommand; }
            set { m_bIsAPrintCommand = value; }
        }

        /// <summary>
        /// OriginalLine is taken before ParseHelper can change the text, so it keeps the whole
        /// line. Options are parsed only from what ParseHelper left, and only for commands whose
        /// CanHaveOptions is true.
        /// </summary>
        private static LegacyCommand BuildCommand(LegacyCommand a_Command, CommandTypes a_CommandType, ref string ar_strPostCommandContent)
        {
            a_Command.CommandType = a_CommandType;
            a_Command.OriginalLine = ar_strPostCommandContent.Trim();
            if (!a_Command.ParseHelper(ref ar_strPostCommandContent))
                return null;
            if (a_Command.CanHaveOptions)
                LegacyOption.Parse(ar_strPostCommandContent, a_Command.Options);
            return a_Command;
        }

        /// <summary>
        /// "BEGIN CALCULATIONS" opens the calculations block, any other BEGIN a plain block; END closes one.
        /// </summary>
        static LegacyCommand GetBeginEndCommand(ref string ar_strPostCommandContent)
        {
            // END is tested first. Then the calculations form is tested, case-insensitively:
            // "begin calculations" gives CALCULATIONS. "BEGIN CALCULATIONSX" fails the word
            // boundary and falls through to a plain BEGIN.
            if (Regex.IsMatch(ar_strPostCommandContent, "^\\s*END", RegexOptions.IgnoreCase))
                return BuildCommand(new ENDLegacyCommand(), CommandTypes.END, ref ar_strPostCommandContent);
            if (Regex.IsMatch(ar_strPostCommandContent, "^\\s*BEGIN\\s+CALCULATIONS\\b", RegexOptions.IgnoreCase))
                return BuildCommand(new CALCULATIONSLegacyCommand(), CommandTypes.CALCULATIONS, ref ar_strPostCommandContent);
            return BuildCommand(new BEGINLegacyCommand(), CommandTypes.BEGIN, ref ar_strPostCommandContent);
        }

        static LegacyCommand GetPageCommand(ref string ar_strPostCommandContent)
        {
            // Leading blanks are stripped before parsing, so PAGE's ParseHelper sees text that
            // starts at its first non-blank character.
            ar_strPostCommandContent = ar_strPostCommandContent.TrimStart();
            return BuildCommand(new PAGELegacyCommand(), CommandTypes.PAGE, ref ar_strPostCommandContent);
        }

        static LegacyCommand GetSectionCommand(ref string ar_strPostCommandContent)
        {
            return BuildCommand(new SECTIONLegacyCommand(), CommandTypes.SECTION, ref ar_strPostCommandContent);
        }

        static LegacyCommand GetCheckCommand(ref string ar_strPostCommandContent)
        {
            return BuildCommand(new CHECKLegacyCommand(), CommandTypes.CHECK, ref ar_strPostCommandContent);
        }

        /// <summary>
        /// Gives the same command class and the same CHECK type as GetCheckCommand.
        /// </summary>
        static LegacyCommand GetPCheckCommand(ref string ar_strPostCommandContent)
        {
            return BuildCommand(new CHECKLegacyCommand(), CommandTypes.CHECK, ref ar_strPostCommandContent);
        }

        static LegacyCommand GetRadioCommand(ref string ar_strPostCommandContent)
        {
            return BuildCommand(new RADIOLegacyCommand(), CommandTypes.RADIO, ref ar_strPostCommandContent);
        }

        static LegacyCommand GetEditCommand(ref string ar_strPostCommandContent)
        {
            return BuildCommand(new EDITLegacyCommand(), CommandTypes.EDIT, ref ar_strPostCommandContent);
        }

        /// <summary>
        /// Reuses the EDIT command class but records the EDITX type.
        /// </summary>
        static LegacyCommand GetEditxCommand(ref string ar_strPostCommandContent)
        {
            return BuildCommand(new EDITLegacyCommand(), CommandTypes.EDITX, ref ar_strPostCommandContent);
        }

        static LegacyCommand GetFormdrawCommand(ref string ar_strPostCommandContent)
        {
            return BuildCommand(new FORMDRAWLegacyCommand(), CommandTypes.FORMDRAW, ref ar_strPostCommandContent);
        }

        static LegacyCommand GetTextCommand(ref string ar_strPostCommandContent)
        {
            return BuildCommand(new TEXTLegacyCommand(), CommandTypes.TEXT, ref ar_strPostCommandContent);
        }

        static LegacyCommand GetBoxCommand(ref string ar_strPostCommandContent)
        {
            return BuildCommand(new BOXLegacyCommand(), CommandTypes.BOX, ref ar_strPostCommandContent);
        }

        static LegacyCommand GetLineCommand(ref string ar_strPostCommandContent)
        {
            return BuildCommand(new LINELegacyCommand(), CommandTypes.LINE, ref ar_strPostCommandContent);
        }

        static LegacyCommand GetCircleCommand(ref string ar_strPostCommandContent)
        {
            return BuildCommand(new CIRCLELegacyCommand(), CommandTypes.CIRCLE, ref ar_strPostCommandContent);
        }

        static LegacyCommand GetCalclabelCommand(ref string ar_strPostCommandContent)
        {
            return BuildCommand(new CALCLABELLegacyCommand(), CommandTypes.CALCLABEL, ref ar_strPostCommandContent);
        }

        /// <summary>
        /// A comment holding the text after any leading ";".
        /// </summary>
        static LegacyCommand GetCommentCommand(ref string ar_strComment)
        {
            // No ParseHelper or options here. OriginalLine keeps the untrimmed text, and Text
            // drops only one leading ";", so "  ; total  " becomes "total".
            CommentLegacyCommand comment = new CommentLegacyCommand();
            comment.OriginalLine = ar_strComment;
            comment.Text = Regex.Replace(ar_strComment, "^\\s*;", "").Trim();
            // Emptied so the caller finds no text left to process on the line.
            ar_strComment = string.Empty;
            return comment;
        }

        /// <summary>
        /// The values of the match's groups from a_iFirstGroup on; a repeated group gives each of its captures.
        /// </summary>
        static private string[] HelpGetRegexGroupCaptures(Match m, int a_iFirstGroup)
        {
            // A group that did not match adds an empty string, keeping one entry per group. A
            // group captured three times adds its three values in match order.
            List<string> captures = new List<string>();
            for (int i = a_iFirstGroup; i < m.Groups.Count; i++)
            {
                Group mg = m.Groups[i];
                if (mg.Captures.Count > 1)
                    foreach (Capture c in mg.Captures)
                        captures.Add(c.Value);
                else
                    captures.Add(mg.Value);
            }
            return captures.ToArray();
        }
    }

    /// <summary>
    /// A comment line of a legacy script.
    /// </summary>
    public class CommentLegacyCommand : LegacyCommand
    {
        public enum CommentTypes
        {
            Line,
            Grouping
        }

        /// <summary>
        /// GetCommentCommand never sets this, so a comment it builds stays at Line, the enum's
        /// first value.
        /// </summary>
        public CommentTypes CommentType { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// True for a line holding only ";", since GetCommentCommand then leaves Text empty.
        /// </summary>
        public bool IsBlank
        {
            get { return string.IsNullOrEmpty(Text); }
        }
    }
}
