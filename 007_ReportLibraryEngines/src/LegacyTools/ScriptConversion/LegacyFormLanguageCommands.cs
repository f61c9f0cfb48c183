/*
 * Turns one line of a legacy form script into a command object. LegacyCommand.Parse tests the line
 * against an ordered list of case-insensitive keyword patterns and hands the first match to that
 * keyword's builder. Lines matching no keyword are tried as comments: exclamation-capped banner
 * comments are rewritten into grouping comments, and other comment lines become plain comment
 * commands, with blank ones typed Null. Commands form a tree through AddSubLegacyCommand.
 * LegacyFieldCommandBase supplies the shared ParseHelper that reads a field name, X/Y/CX/CY values
 * and, depending on FieldTextMode, a field text, and it rejects reserved names.
 */
namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    using System;
    using System.Collections;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class LegacyCommand
    {
        /// <summary>
        /// Besides naming command kinds, Null is the type Parse gives to blank comment lines.
        /// </summary>
        public enum CommandTypes
        {
            Null, FORM, BEGIN, END, FIELDS, CALCULATIONS, PAGE, SECTION, CHECK, RADIO, EDIT, EDITX, FORMDRAW, TEXT, BOX, LINE, CIRCLE, CALCLABEL, POPUP, LINKS, USEXNAV, GOTO, IMAGE
        };

        // The type of the current command. (i.e.  "BEGIN", "TEXT", "PAGE", etc, etc)
        CommandTypes m_CommandType;

        // The original script line that was converted to this command.
        string m_strOriginalLine;

        // A command that is a "parent" to this command.  (Lower scoped commands pass their content up to these higher commands)
        LegacyCommand m_Parent = null;

        // Reference to any sub-legacy commands that are contained within this command.
        ArrayList m_SubLegacyCommands = new ArrayList();

        // Command tokens that represent option settings.
        ArrayList m_Options = new ArrayList();

        /// <summary>
        /// Accessor property for the command type.
        /// </summary>
        public CommandTypes CommandType
        {
            get { return m_CommandType; }
            set { m_CommandType = value; }
        }

        public String OriginalLine
        {
            get
            {
                return m_strOriginalLine;
            }
            set
            {
                m_strOriginalLine = value;
            }
        }

        /// <summary>
        /// Accessor property for thye parent legacy command
        /// </summary>
        public LegacyCommand Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }

        /// <summary>
        /// Setting this replaces the list as a whole; unlike AddSubLegacyCommand, it neither checks
        /// AllowSubLegacyCommand nor sets Parent on the items.
        /// </summary>
        public ArrayList SubLegacyCommands
        {
            get { return m_SubLegacyCommands; }
            set { m_SubLegacyCommands = value; }
        }

        public ArrayList Options
        {
            get { return m_Options; }
            set { m_Options = value; }
        }

        /// <summary>
        /// Base commands report false; types that accept option tokens override this.
        /// </summary>
        public virtual bool CanHaveOptions
        {
            get { return false; }
        }

        // Initialize a new instance of the LegacyCommand class.
        public LegacyCommand() : base()
        {
        }

        /// <summary>
        /// The base rule refuses every type, so AddSubLegacyCommand on a command that doesn't
        /// override this always returns false and leaves the child unlinked.
        /// </summary>
        public virtual bool AllowSubLegacyCommand(CommandTypes a_CommandType)
        {
            return (false);
        }

        /// <summary>
        /// Adds the given command as a sub command of this command, if this command allows its type.
        /// </summary>
        public bool AddSubLegacyCommand(LegacyCommand a_SubCommand)
        {
            // The child's own type decides acceptance; on refusal neither this list nor the
            // child's Parent changes.
            if (this.AllowSubLegacyCommand(a_SubCommand.CommandType))
            {
                m_SubLegacyCommands.Add((object)a_SubCommand);
                // Parent is set only after the child is stored, so an accepted child is linked
                // both ways.
                a_SubCommand.Parent = this;

                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Hook for subclasses to consume command text: the ref argument lets an override strip
        /// what it has read, and returning false reports content it rejects. The base accepts
        /// anything and leaves the string as is.
        /// </summary>
        protected virtual bool ParseHelper(ref string ar_strPostCommandContent)
        {
            return (true);
        }

        /// <summary>
        /// Case-sensitive match on a line whose first word begins with LINKS; anything after the
        /// keyword is ignored. A new command is returned, or null when the line doesn't match.
        /// </summary>
        static LINKSLegacyCommand GetLinksCommand(string a_strLine)
        {
            if (Regex.Match(a_strLine, "^\\s*LINKS.*$", RegexOptions.None).Success)
            {
                return (new LINKSLegacyCommand());
            }

            return (null);
        }

        /// <summary>
        /// Same test as GetLinksCommand, for lines beginning with USEXNAV.
        /// </summary>
        static USEXNAVLegacyCommand GetUsexnavCommand(string a_strLine)
        {
            if (Regex.Match(a_strLine, "^\\s*USEXNAV.*$", RegexOptions.None).Success)
            {
                return (new USEXNAVLegacyCommand());
            }

            return (null);
        }

        /// <summary>
        /// Shorthand that forwards to the two-argument overload with 0 as the second argument.
        /// </summary>
        static private string[] HelpGetRegexGroupCaptures(Match m)
        {
            return (HelpGetRegexGroupCaptures(m, 0));
        }

        /// <summary>
        /// The keyword tests run in the order below, and the first one that matches picks the
        /// builder, so a line is never tried against later keywords. a_PreviousCommand is read only
        /// on the banner-comment path, where it must be non-null once a capped comment's text isn't
        /// "STANDARD".
        /// </summary>
        static public LegacyCommand Parse(string a_strLine, LegacyCommand a_PreviousCommand)
        {
            // Builders receive this copy by ref so they can cut it down, while a_strLine stays
            // intact for the comment checks further down.
            string ar_strPostCommandContent = a_strLine;
            LegacyCommand returnValue = null;

            // Is This A BEGIN/END Block?
            if (Regex.Match(a_strLine, "^\\s*(BEGIN|END).*$", RegexOptions.IgnoreCase).Success)
            {
                // There is no word boundary after the keyword, so any line whose first word starts
                // with BEGIN or END, such as "ENDX", is sent here.
                returnValue = GetBeginEndCommand(ref ar_strPostCommandContent);
            }
            // Is This A PAGE?
            else if (Regex.Match(a_strLine, "^\\s*(PAGE)\\s+[0-9]+.*$", RegexOptions.IgnoreCase).Success)
            {
                // PAGE must be followed by whitespace and a number, as in "PAGE 2"; a bare PAGE
                // falls through to the comment checks.
                returnValue = GetPageCommand(ref ar_strPostCommandContent);
            }
            // Is This A SECTION?
            else if (Regex.Match(a_strLine, "^\\s*SECTION\\s+[^\\s]+\\s+res\\s+[0-9]+.*$", RegexOptions.IgnoreCase).Success)
            {
                // Needs a name token, the word res and a number, as in "SECTION main res 300".
                returnValue = GetSectionCommand(ref ar_strPostCommandContent);
            }
            // Is this a CHECK?
            else if (Regex.Match(a_strLine, "^\\s*CHECK\\s+[^\\s]+.*$", RegexOptions.IgnoreCase).Success)
            {
                returnValue = GetCheckCommand(ref ar_strPostCommandContent);
            }
            // Is this a RADIO?
            else if (Regex.Match(a_strLine, "^\\s*RADIO\\s+[^\\s]+.*$", RegexOptions.IgnoreCase).Success)
            {
                returnValue = GetRadioCommand(ref ar_strPostCommandContent);
            }
            // Is this an EDIT?
            else if (Regex.Match(a_strLine, "^\\s*EDIT\\s+[^\\s]+.*$", RegexOptions.IgnoreCase).Success)
            {
                // EDIT must be followed by whitespace, so an EDITX line fails this test and
                // reaches its own test below.
                returnValue = GetEditCommand(ref ar_strPostCommandContent);
            }
            // Is this an EDITX?
            else if (Regex.Match(a_strLine, "^\\s*EDITX\\s+[^\\s]+.*$", RegexOptions.IgnoreCase).Success)
            {
                returnValue = GetEditxCommand(ref ar_strPostCommandContent);
            }
            // Is this a PCHECK?
            else if (Regex.Match(a_strLine, "^\\s*PCHECK\\s+[^\\s]+.*$", RegexOptions.IgnoreCase).Success)
            {
                returnValue = GetPCheckCommand(ref ar_strPostCommandContent);
            }
            // Is this a FORMDRAW?
            else if (Regex.Match(a_strLine, "^\\s*FORMDRAW\\s+[^\\s]+\\s+[^\\s]+\\s+[^\\s]+\\s+[^\\s]+\\s+[^\\s]+.*$", RegexOptions.IgnoreCase).Success)
            {
                // FORMDRAW needs at least five whitespace-separated tokens after the keyword.
                returnValue = GetFormdrawCommand(ref ar_strPostCommandContent);
            }
            // Is this a TEXT?
            else if (Regex.Match(a_strLine, "^\\s*TEXT\\s+[^\\s]+\\s+.*$", RegexOptions.IgnoreCase).Success)
            {
                // TEXT needs a token followed by more whitespace, so a line holding only "TEXT
                // name" matches no keyword.
                returnValue = GetTextCommand(ref ar_strPostCommandContent);
            }
            // Is this a BOX?
            else if (Regex.Match(a_strLine, "^\\s*BOX\\s+[^\\s]+\\s+[^\\s]+\\s+[^\\s]+\\s+[^\\s]+.*$", RegexOptions.IgnoreCase).Success)
            {
                // BOX and LINE each need four tokens after the keyword; CIRCLE below needs three
                // plus trailing whitespace, and CALCLABEL needs four.
                returnValue = GetBoxCommand(ref ar_strPostCommandContent);
            }
            // Is this a LINE?
            else if (Regex.Match(a_strLine, "^\\s*LINE\\s+[^\\s]+\\s+[^\\s]+\\s+[^\\s]+\\s+[^\\s]+.*$", RegexOptions.IgnoreCase).Success)
            {
                returnValue = GetLineCommand(ref ar_strPostCommandContent);
            }
            // Is this a CIRCLE?
            else if (Regex.Match(a_strLine, "^\\s*CIRCLE\\s+[^\\s]+\\s+[^\\s]+\\s+[^\\s]+\\s+.*$", RegexOptions.IgnoreCase).Success)
            {
                returnValue = GetCircleCommand(ref ar_strPostCommandContent);
            }
            // Is this a CALCLABEL?
            else if (Regex.Match(a_strLine, "^\\s*CALCLABEL\\s+[^\\s]+\\s+[^\\s]+\\s+[^\\s]+\\s+[^\\s]+.*$", RegexOptions.IgnoreCase).Success)
            {
                returnValue = GetCalclabelCommand(ref ar_strPostCommandContent);
            }

            // A line that matched a keyword but whose builder returned null also continues here.
            // Such a line doesn't start with a semicolon, so it is only checked for a trailing ";
            // !!!" comment.
            if (returnValue != null)
            {
                // Return it:
                return (returnValue);
            }
            else
            {
                // Try to handle the old style comments like ";!!! XXX !!!", ";NEXT GUYS", etc.  
                // While we do an insane amount of processing elsewhere to insert these comments where they belong
                // here we want to convert old comments into the new grouped comments.
                if (Regex.Match(a_strLine, "^\\s*;.*$", RegexOptions.IgnoreCase).Success)
                {
                    // PROCESS HANDLE END-CAPPED COMMENTS BLOCKS.
                    string trimmedUp = Regex.Replace(a_strLine, "^\\s*;", "");
                    // These three flags only decide whether the banner handling below runs. They
                    // test for any run of three exclamation marks (spaces allowed between them),
                    // the same run set off by whitespace, or a word of six or more capital letters
                    // between spaces. The tests are case-sensitive, so "; SEE ROOFING NOTES" is
                    // flagged by ROOFING.
                    bool bHasLeadingExclamations = Regex.IsMatch(trimmedUp, @".*\s*!\s*!\s*!\s*.*");
                    bool bHasEmbeddedExclamations = Regex.IsMatch(trimmedUp, @".*\s+!\s*!\s*!\s+.*");
                    bool bHasEmbeddedCaps = Regex.IsMatch(trimmedUp, @".*\s+[A-Z]{6,}\s+.*");
                    
                    
                    Match m;
                    // Unflagged comment lines go to the else branch and become plain comments.
                    if (bHasLeadingExclamations || bHasEmbeddedExclamations || bHasEmbeddedCaps)
                    {
                        // Yummy!  This comment uses the old "insert big pretty comment" method, convert these to 
                        // end-capped single-line comments:
                        m = Regex.Match(trimmedUp, @"\s*!\s*!\s*!\s*(?<TEXT>.+)\s*!\s*!\s*!\s*");
                        if (m.Success)
                        {
                            // End-capped form "!!! text !!!": the capped text is pulled out, any
                            // inner exclamation runs are removed and the ends trimmed.
                            string strComment = m.Groups["TEXT"].ToString();
                            strComment = Regex.Replace(strComment, @"\s*!\s*!\s*!\s*", "");
                            strComment = Regex.Replace(strComment, @"\s*!\s*!\s*!\s*", "");
                            strComment = Regex.Replace(strComment, @"^\s+(?<TEXT>.*)$", "${TEXT}");
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*)\s+$", "${TEXT}");

                            // Both this test and the matching one below read
                            // a_PreviousCommand.OriginalLine, so the previous command must exist
                            // whenever the text isn't "STANDARD". No command has been built yet,
                            // so control goes on to the next pattern either way.
                            if (strComment != "STANDARD" && a_PreviousCommand.OriginalLine != "BEGIN COPY_TO_END_ONLY" && a_PreviousCommand.OriginalLine != "BEGIN SCRIPT_COMPATIBILITY_SCRIPTS")
                            {
                                if (returnValue != null)
                                {
                                    // Return it:
                                    return (returnValue);
                                }
                            }
                        }

                        m = Regex.Match(trimmedUp, @"\s*!\s*!\s*!\s*(?<TEXT>.+)\s*");
                        // Open form "!!! text": any "!!" preceded by whitespace excludes the line,
                        // so ";!!! ROOF" passes while "; !!! ROOF" doesn't.
                        if (m.Success && !Regex.IsMatch(trimmedUp, @".*\s+!\s*!\s*"))
                        {
                            string strComment = m.Groups["TEXT"].ToString();
                            strComment = Regex.Replace(strComment, @"\s*!\s*!\s*!\s*", "");
                            strComment = Regex.Replace(strComment, @"^\s+(?<TEXT>.*)$", "${TEXT}");
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*)\s+$", "${TEXT}");

                            if (strComment != "STANDARD" && a_PreviousCommand.OriginalLine != "BEGIN COPY_TO_END_ONLY" && a_PreviousCommand.OriginalLine != "BEGIN SCRIPT_COMPATIBILITY_SCRIPTS")
                            {
                                if (returnValue != null)
                                {
                                    // Return it:
                                    return (returnValue);
                                }
                            }
                        }


                        // Does the Comment contain embedded exclamations: ".... ... ... !!! Thisisacomment !!! ... ".  This seems "bad" to do this way, so try to reignify the words in the comment.
                        // Ignore Comments that start with "6.0.0."
                        m = Regex.Match(trimmedUp, @"\s+!\s*!\s*!\s+(?<TEXT>.+)\s+!\s*!\s*!\s+");
                        // Banner with whitespace on both sides of both runs, e.g. "; !!! CHECK IF
                        // DONE !!! ". Lines with "6.0.0." directly before a "!!!" are left to
                        // later checks.
                        if (m.Success && !Regex.IsMatch(trimmedUp, @".*6\.0\.0\.\s*!!!.*"))
                        {
                            string strComment = m.Groups["TEXT"].ToString();
                            // Inner exclamation runs become spaces, then commas and whitespace
                            // runs collapse to one space, and a single trailing space is cut.
                            strComment = Regex.Replace(strComment, @"\s+!\s*!\s*!\s+", " ");
                            strComment = Regex.Replace(strComment, @"[,\s]+", " ");
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*)\s$", "${TEXT}");
                            // Each rewrite anchored with ^ and a lazy prefix changes at most the
                            // first qualifying word. This one drops an UPPER or LOWER 1/3 or 1/4
                            // clause with the space before it and keeps what follows: "ROOF UPPER
                            // 1/3 AREA" becomes "ROOF AREA".
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+(?<Clause>(UPPER|LOWER) 1/(3|4))", "${TEXT}");
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+(?<Clause>AND)(?!I)", "${TEXT} and");
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+(?<Clause>OR)", "${TEXT} or");
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+(?<Clause>BUT)", "${TEXT} but");
                            // Lowercases the first of these linking words after a space, unless it
                            // is followed by '&': "CHECK IF DONE" becomes "CHECK if DONE".
                            // WHEN(EVER) matches only the full WHENEVER.
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+(?<Clause>AND\s+THE|TO|OF|WHEN(EVER)|IF|YOU|THEN|THE|A)(?!&)", mm => mm.Groups["TEXT"].Value + " " + mm.Groups["Clause"].Value.ToLower());
                            // When THE is directly followed by WHENEVER or IF, both words are
                            // lowered.
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+(?<Clause>THE)(\s+)(?<Clause2>WHEN(EVER)|IF)", mm => mm.Groups["TEXT"].Value + " " + mm.Groups["Clause"].Value.ToLower() + " " + mm.Groups["Clause2"].Value.ToLower());
                            // The fixed phrases THE SUBJECT and THE COMPARABLES are lowered as a
                            // whole.
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+THE\s+SUBJECT", "${TEXT} the subject");
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+THE\s+COMPARABLES", "${TEXT} the comparables");
                            strComment = Regex.Replace(strComment, @"^(?<Clause1>ROOF)I(?<Clause2>NG\s)", "${Clause1}i${Clause2}");

                            // The builder's result is cast to CommentLegacyCommand and marked as a
                            // Grouping comment, which sets converted banners apart from plain
                            // comments.
                            returnValue = GetCommentCommand(ref strComment);
                            ((CommentLegacyCommand)returnValue).CommentType = CommentLegacyCommand.CommentTypes.Grouping;

                            if (returnValue != null)
                            {
                                // Return it:
                                return (returnValue);
                            }
                        }

                        m = Regex.Match(trimmedUp, @"\s+!\s*!\s*!\s+(?<TEXT>.+)\s+");
                        // Open banner "... !!! text " whose run is set off by whitespace. It is
                        // skipped when "6.0.0" plus any two characters comes before "!!!", or when
                        // two runs of at least two exclamation marks are followed by one more
                        // character, so lines with two such runs are left out.
                        if (m.Success && !Regex.IsMatch(trimmedUp, @".*6.0.0..!!!.*") && !Regex.IsMatch(trimmedUp, @".*!!!*.*!!!*."))
                        {
                            string strComment = m.Groups["TEXT"].ToString();
                            // Same clean-up as the end-capped banner above, then single leading
                            // and trailing spaces are cut.
                            strComment = Regex.Replace(strComment, @"\s+!\s*!\s*!\s+", " ");
                            strComment = Regex.Replace(strComment, @"[,\s]+", " ");
                            strComment = Regex.Replace(strComment, @"\s$", "");
                            strComment = Regex.Replace(strComment, @"^\s", "");
                            // Unlike the anchored rewrites above, the greedy prefix here finds the
                            // last match, and the replacement drops everything after the matched
                            // word: "KEEP DRY BUT CHECK ROOF" becomes "KEEP DRY but".
                            strComment = Regex.Replace(strComment, @"(?<Text>.*)\s+(?<Clause>BUT)\s.*", "${Text} but");
                            strComment = Regex.Replace(strComment, @"(?<Text>.*)\s+(?<Clause>BUT)\s.*", "${Text} and");
                            // Likewise, the last TO, THE, WHENEVER, IF, AND or OF followed by
                            // whitespace is lowered and the words after it are dropped: "PAINT THE
                            // TRIM" becomes "PAINT the".
                            strComment = Regex.Replace(strComment, @"(?<Text>.*)\s+(?<Clause>TO|THE|WHEN(EVER)|IF|AND|OF)\s.*", mm => mm.Groups["Text"].Value + " " + mm.Groups["Clause"].Value.ToLower());
                            strComment = Regex.Replace(strComment, @"(?<Text>.*)\s+(?<Clause>THE)(\s+)(?<Clause2>WHEN(EVER)|IF)", mm => mm.Groups["Text"].Value + " " + mm.Groups["Clause"].Value.ToLower() + " " + mm.Groups["Clause2"].Value.ToLower());
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+THE\s+SUBJECT", "${TEXT} the subject");
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+THE\s+COMPARABLES", "${TEXT} the comparables");
                            // ROOFING followed by whitespace anywhere in the text gets a lowercase
                            // I, and a space is inserted before ROOF.
                            strComment = Regex.Replace(strComment, @"(?<TEXT>.*)(?<Clause>ROOF)I(?<Clause2>NG\s)", "${TEXT} ${Clause}i${Clause2}");
                            returnValue = GetCommentCommand(ref strComment);
                            ((CommentLegacyCommand)returnValue).CommentType = CommentLegacyCommand.CommentTypes.Grouping;

                            if (returnValue != null)
                            {
                                // Return it:
                                return (returnValue);
                            }
                        }
                    }
                    else
                    {
                        // Plain comment: the whole original line goes to the builder.
                        returnValue = GetCommentCommand(ref ar_strPostCommandContent);
                        if (returnValue != null && ((CommentLegacyCommand)returnValue).IsBlank)
                        {
                            // Blank comments keep their object but are typed Null.
                            returnValue.CommandType = LegacyCommand.CommandTypes.Null;
                        }

                        if (returnValue != null)
                        {
                            // Return it:
                            return (returnValue);
                        }
                    }

                    // Flagged lines that no banner pattern turned into a command also end up as
                    // plain comments built from the full line.
                    returnValue = GetCommentCommand(ref ar_strPostCommandContent);
                    if (returnValue != null && ((CommentLegacyCommand)returnValue).IsBlank)
                    {
                        returnValue.CommandType = LegacyCommand.CommandTypes.Null;
                    }

                    if (returnValue != null)
                    {
                        // Return it:
                        return (returnValue);
                    }
                }
                else
                {
                    // For a line that isn't a comment line, look for a trailing "; !!! text" after
                    // other content, as in "xyz ; !!! NOTE". Only the text after the run becomes a
                    // grouping comment; the part before the semicolon is not kept.
                    Match m = Regex.Match(a_strLine, @"^(?<OPTIONS>[^;]*)\s*;\s*!\s*!\s*!\s*(?<TEXT>.+)\s*", RegexOptions.IgnoreCase);
                    if (m.Success)
                    {
                        // Same clean-up and word rewrites as the open banner form above.
                        string strComment = m.Groups["TEXT"].ToString();
                        strComment = Regex.Replace(strComment, @"\s*!\s*!\s*!\s*", "");
                        strComment = Regex.Replace(strComment, @"\s*!\s*!\s*!\s*", "");
                        strComment = Regex.Replace(strComment, @"^\s+(?<TEXT>.*)$", "${TEXT}");
                        strComment = Regex.Replace(strComment, @"^(?<TEXT>.*)\s+$", "${TEXT}");
                        strComment = Regex.Replace(strComment, @"(?<Text>.*)\s+(?<Clause>BUT)\s.*", "${Text} but");
                        strComment = Regex.Replace(strComment, @"(?<Text>.*)\s+(?<Clause>BUT)\s.*", "${Text} and");
                        strComment = Regex.Replace(strComment, @"(?<Text>.*)\s+(?<Clause>TO|THE|WHEN(EVER)|IF|AND|OF)\s.*", mm => mm.Groups["Text"].Value + " " + mm.Groups["Clause"].Value.ToLower());
                        strComment = Regex.Replace(strComment, @"(?<Text>.*)\s+(?<Clause>THE)(\s+)(?<Clause2>WHEN(EVER)|IF)", mm => mm.Groups["Text"].Value + " " + mm.Groups["Clause"].Value.ToLower() + " " + mm.Groups["Clause2"].Value.ToLower());
                        strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+THE\s+SUBJECT", "${TEXT} the subject");
                        strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+THE\s+COMPARABLES", "${TEXT} the comparables");
                        strComment = Regex.Replace(strComment, @"(?<TEXT>.*)(?<Clause>ROOF)I(?<Clause2>NG\s)", "${TEXT} ${Clause}i${Clause2}");
                        returnValue = GetCommentCommand(ref strComment);
                        ((CommentLegacyCommand)returnValue).CommentType = CommentLegacyCommand.CommentTypes.Grouping;

                        if (returnValue != null)
                        {
                            // Return it:
                            return (returnValue);
                        }
                    }
                    else
                    {
                        // Same pattern without the trailing whitespace part.
                        m = Regex.Match(a_strLine, @"^(?<OPTIONS>[^;]*)\s*;\s*!\s*!\s*!\s*(?<TEXT>.+)", RegexOptions.IgnoreCase);
                        if (m.Success)
                        {
                            string strComment = m.Groups["TEXT"].ToString();
                            strComment = Regex.Replace(strComment, @"\s*!\s*!\s*!\s*", "");
                            strComment = Regex.Replace(strComment, @"\s*!\s*!\s*!\s*", "");
                            strComment = Regex.Replace(strComment, @"^\s+(?<TEXT>.*)$", "${TEXT}");
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*)\s+$", "${TEXT}");
                            strComment = Regex.Replace(strComment, @"(?<Text>.*)\s+(?<Clause>BUT)\s.*", "${Text} but");
                            strComment = Regex.Replace(strComment, @"(?<Text>.*)\s+(?<Clause>BUT)\s.*", "${Text} and");
                            strComment = Regex.Replace(strComment, @"(?<Text>.*)\s+(?<Clause>TO|THE|WHEN(EVER)|IF|AND|OF)\s.*", mm => mm.Groups["Text"].Value + " " + mm.Groups["Clause"].Value.ToLower());
                            strComment = Regex.Replace(strComment, @"(?<Text>.*)\s+(?<Clause>THE)(\s+)(?<Clause2>WHEN(EVER)|IF)", mm => mm.Groups["Text"].Value + " " + mm.Groups["Clause"].Value.ToLower() + " " + mm.Groups["Clause2"].Value.ToLower());
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+THE\s+SUBJECT", "${TEXT} the subject");
                            strComment = Regex.Replace(strComment, @"^(?<TEXT>.*?)\s+THE\s+COMPARABLES", "${TEXT} the comparables");
                            strComment = Regex.Replace(strComment, @"(?<TEXT>.*)(?<Clause>ROOF)I(?<Clause2>NG\s)", "${TEXT} ${Clause}i${Clause2}");
                            returnValue = GetCommentCommand(ref strComment);
                            ((CommentLegacyCommand)returnValue).CommentType = CommentLegacyCommand.CommentTypes.Grouping;

                            if (returnValue != null)
                            {
                                // Return it:
                                return (returnValue);
                            }
                        }
                    }
                }
            }

            // If we get here, none of the above work was able to figure out the command, so return null.
            return (null);
        }
    }

    /// <summary>
    /// Base for commands that define an output field. Its ParseHelper override reads the parts
    /// these commands share, and FieldTextMode chooses how text after the coordinates is read.
    /// </summary>
    public class LegacyFieldCommandBase : LegacyCommand
    {
        // An array of field names that are not allowed (i.e. "MAX" is not allowed because our calculation engine uses it)
        static private Hashtable sm_htForbiddenFieldnameKeywords;
        
        // Hold the name of the field this command represents.
        string m_strFieldName;

        // Hold any field text this command specifies.
        string m_strFieldText;

        // The X the field text was located at, if set.
        double m_iX;

        // The Y the field text was located at, if set.
        double m_iY;

        // The CX the field text was located at, if set.
        double m_iCX;

        // The CY the field text was located at, if set.
        double m_iCY;

        /// <summary>
        /// An HT of keywords used by calculation that cannot be used as field names.
        /// </summary>
        static public Hashtable ForbiddenFieldnameKeywords
        {
            // Must be assigned before any ParseHelper call reaches the name check, which calls
            // ContainsKey on it. Names are looked up exactly as parsed.
            get { return sm_htForbiddenFieldnameKeywords; }
            set { sm_htForbiddenFieldnameKeywords = value; }
        }

        public string FieldName
        {
            get { return m_strFieldName; }
            set { m_strFieldName = value; }
        }

        public string FieldText
        {
            get { return m_strFieldText; }
            set { m_strFieldText = value; }
        }

        /// <summary>
        /// Base commands take no field text; the value selects which branch of the final switch in
        /// ParseHelper runs.
        /// </summary>
        virtual public FieldTextModes FieldTextMode
        {
            get
            {
                return (FieldTextModes.NotAllowed);
            }
        }

        /// <summary>
        /// The X the field text was located at.
        /// </summary>
        public double X
        {
            get { return m_iX; }
            set { m_iX = value; }
        }

        /// <summary>
        /// The Y the field text was located at.
        /// </summary>
        public double Y
        {
            get { return m_iY; }
            set { m_iY = value; }
        }

        public double CX
        {
            get { return m_iCX; }
            set { m_iCX = value; }
        }

        public double CY
        {
            get { return m_iCY; }
            set { m_iCY = value; }
        }

        /// <summary>
        /// Required: the remaining text is always stored; Optional: it is stored only when fully
        /// quoted; NotAllowed: it is ignored.
        /// </summary>
        public enum FieldTextModes
        {
            NotAllowed, Required, Optional
        }

        // Initialize a new instance of the LegacyCommand class.
        public LegacyFieldCommandBase()
            : base()
        {
        }

        /// <summary>
        /// Passes the command type through to the base constructor that takes one.
        /// </summary>
        public LegacyFieldCommandBase(CommandTypes a_CommandType)
            : base(a_CommandType)
        {
        }

        /// <summary>
        /// Case-insensitive test of the content against a pattern.
        /// </summary>
        private bool CheckForMatchContent(string a_strPostCommandContent, string a_strMatch)
        {
            return (Regex.Match(a_strPostCommandContent, a_strMatch, RegexOptions.IgnoreCase).Success);
        }

        /// <summary>
        /// Returns group 1 of the first case-insensitive match; callers use it only after a check
        /// guaranteeing a match. The content is rewritten only when it starts with that capture
        /// immediately followed by the pattern. In ParseHelper's loop the content begins with
        /// whitespace, so moving past a token is left to the Replace at the top of that loop.
        /// </summary>
        private string MatchSplitAndAdjustContent(ref string ar_strPostCommandContent, string a_strMatch)
        {
            Match m;
            string strMatch;

            m = Regex.Match(ar_strPostCommandContent, a_strMatch, RegexOptions.IgnoreCase);
            strMatch = m.Result("$1");
            ar_strPostCommandContent = Regex.Replace(ar_strPostCommandContent, "^" + strMatch + a_strMatch, "$2", RegexOptions.IgnoreCase);

            return (strMatch);
        }

        private bool IsValidFieldName(string a_strFieldName)
        {
            if (sm_htForbiddenFieldnameKeywords.ContainsKey(a_strFieldName))
            {
                // If we get here, it contained some illegal field names.
                MessageBox.Show(CommonFunctions.FrameworkInvariant("\"{0}\" is not a valid field name.  It uses a keyword that is reserved for calculations.\n\nThis field will be removed, so please check to make sure that what you are working on is still valid.", a_strFieldName), "Form Converter Says...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// This is a common subroutine that all field-defining commands use.
        /// It looks to parse out the content common to all legacy commands that 
        /// create output fields and sets those values up in the set up commands.
        /// </summary>
        protected override bool ParseHelper(ref string ar_strPostCommandContent)
        {
            string Token;

            // If the content starts, after whitespace, with '.' or ';', it is cut down to that
            // mark and accepted with nothing read, leaving name, coordinates and text as they
            // were.
            ar_strPostCommandContent = Regex.Replace(ar_strPostCommandContent, "^(\\s*[.;]).*$", "${1}");

            if (CheckForMatchContent(ar_strPostCommandContent, "^\\s*[.;].*$"))
            {
                return (true);
            }

            // *******************************
            // *** Extract The Field Name: ***
            // *******************************

            ar_strPostCommandContent = Regex.Replace(ar_strPostCommandContent, "^(\\s+)(.*)$", "${2}");
            // The first token is dropped and the next becomes the field name, which stays at the
            // front of the content for the loop. "EDIT Price X10 Y20 5 \"Total\"" gives FieldName
            // "Price"; with no second token the name is empty.
            ar_strPostCommandContent = Regex.Replace(ar_strPostCommandContent, "^([^\\s]+)(.*)$", "${2}");
            m_strFieldName = Regex.Match(ar_strPostCommandContent, "[^\\s]+").Value;

            // *********************************************
            // *** Okay, Now Extract Any Optional Fields ***
            // *********************************************

            while (ar_strPostCommandContent != "")
            {
                // Each pass first drops the token at the front (the name on the first pass, then
                // the previous coordinate) and keeps the whitespace after it.
                ar_strPostCommandContent = Regex.Replace(ar_strPostCommandContent, @"^\s*([^\s]*)(\s*)(.*)$", "${2}${3}");
                if (ar_strPostCommandContent == "")
                {
                    break;
                }

                if (CheckForMatchContent(ar_strPostCommandContent, @"^[^\s]*.*$") == false)
                {
                    break;
                }

                Token = ar_strPostCommandContent.Split(new char[] { ' ' })[0];
                // Only tokens of X, Y, CX or CY plus digits, in any case, are read; the first
                // other token ends the loop and is left for the field-text step. Traced: " X10 Y20
                // 5 ..." sets X to 10, " Y20 5 ..." sets Y to 20, and " 5 ..." stops.
                if (CheckForMatchContent(ar_strPostCommandContent.ToUpper(), "^\\s*(X|Y|CX|CY)+[0-9]+"))
                {
                    switch (MatchSplitAndAdjustContent(ref ar_strPostCommandContent, "((?:X|Y|CX|CY))(?:[0-9]+)"))
                    {
                        case "X":
                            // The digits are found by searching from the start, which works
                            // because the current token is still at the front of the content.
                            m_iX = Convert.ToDouble(MatchSplitAndAdjustContent(ref ar_strPostCommandContent, @"\s*([0-9]+)"));

                            break;

                        case "Y":
                            m_iY = Convert.ToDouble(MatchSplitAndAdjustContent(ref ar_strPostCommandContent, @"\s*([0-9]+)"));

                            break;

                        case "CX":
                            m_iCX = Convert.ToDouble(MatchSplitAndAdjustContent(ref ar_strPostCommandContent, @"\s*([0-9]+)"));

                            break;

                        case "CY":
                            m_iCY = Convert.ToDouble(MatchSplitAndAdjustContent(ref ar_strPostCommandContent, @"\s*([0-9]+)"));

                            break;

                        default:
                            // Nothing to do.
                            break;
                    }
                }
                else
                {
                    break;
                }
            }

            // The name check runs after the coordinates were stored; a reserved name shows a
            // message box and the command is rejected.
            if (!IsValidFieldName(m_strFieldName))
            {
                return (false);
            }

            // Now, store any value that has been provided as the fieldname...
            switch (FieldTextMode)
            {
                case FieldTextModes.Required:
                    // A leading number followed by a space is dropped, then one pair of
                    // surrounding quotes and outer whitespace: " 5 \"Total\"" stores "Total".
                    // Unquoted text is stored as it stands, and an empty remainder gives an empty
                    // text.
                    ar_strPostCommandContent = Regex.Replace(ar_strPostCommandContent, @"^(\s*[0-9]+\s)(.*)$", "${2}");
                    ar_strPostCommandContent = Regex.Replace(ar_strPostCommandContent, "^\"(.*)\"$", "${1}");
                    ar_strPostCommandContent = ar_strPostCommandContent.Trim();
                    m_strFieldText = ar_strPostCommandContent;

                    break;

                case FieldTextModes.Optional:
                    // Kludge:  Some "form" commands are mistakenly skipping the first space character necessary for delimiting the text.  
                    // This code just patches that error.
                    if (Regex.Match(ar_strPostCommandContent, @"^[0-9]+(\())").Success)
                    {
                        ar_strPostCommandContent = Regex.Replace(ar_strPostCommandContent, @"^([0-9]+)((\())", "${1} ${2}");
                    }

                    ar_strPostCommandContent = Regex.Replace(ar_strPostCommandContent, @"^(\s*[0-9]+\s)(.*)$", "${2}");

                    // Text is taken only when the rest is fully quoted; otherwise FieldText keeps
                    // its previous value.
                    if (Regex.Match(ar_strPostCommandContent, "^\"(.*)\"$").Success)
                    {
                        ar_strPostCommandContent = Regex.Replace(ar_strPostCommandContent, "^\"(.*)\"$", "${1}");
                        ar_strPostCommandContent = ar_strPostCommandContent.Trim();
                        m_strFieldText = ar_strPostCommandContent;
                    }

                    break;

                case FieldTextModes.NotAllowed:
                default:
                    // nothing to do.
                    break;
            }

            return (true);
        }
    }
}
