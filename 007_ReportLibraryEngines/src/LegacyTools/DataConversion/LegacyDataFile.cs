/*
 * Loads a legacy form layout text file into a list of field definitions, then reads the matching
 * data file. ReadFormFile reads the layout line by line. Lines before the first one starting with
 * '&' name the file type, and each later line is parsed according to that type, either into a
 * LegacyDataField or into the form name, version and page count. ReadDataFile reads the data file
 * as byte lines, and the first non-comment line decides the format. Version-4 files go whole to
 * ReadBinaryDataFile; older files are read one record at a time, and the fields collected by
 * ReadFormFile are checked against each record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;


namespace ReportLibrary.Engines.LegacyTools.DataConversion
{
    public partial class LegacyDataFile
    {
        #region declarations

        // Data file flags.
        const byte DTF_END_FLAG = 0xFF;
        const byte DTF_BIG_ITEM_FLAG = 0xFE;
        const byte DTF_X_FLAG = 0xFD;
        const byte DTF_HUGE_ITEM_FLAG = 0xFC;

        // Data file versions.
        const int AURORA_VERSION_1 = 0x200;
        /// <summary>
        /// ReadDataFile treats this value and its neighbours 0x200 and 0x202 as the older
        /// line-based format; only 0x204 below selects the binary path.
        /// </summary>
        const int AURORA_VERSION_2 = 0x201;
        const int AURORA_VERSION_3 = 0x202;
        const int AURORA_VERSION_4 = 0x204;

        // Data file types.
        const int OLD_AURORA_DATA = 1;
        /// <summary>
        /// ReadDataFile starts in OLD_AURORA_DATA and switches to NEW_AURORA_DATA when a version
        /// line parses to AURORA_VERSION_4 or fails to parse at all.
        /// </summary>
        const int NEW_AURORA_DATA = 2;

        //File start
        const int TAG_ENCRYPTEDDATA = 0x2DAA1A0;

        // Form file.
        private string m_formFileName;

        // Data file.
        private string m_dataFileName;

        //--------------------------- Form Layout File ------------------------

        // Array of field definitions.
        private List<LegacyDataField> m_fields;

        // Form name.
        private string m_formName;

        // Form version.
        private string m_formVersion;

        // Number of pages.
        private Int32 m_formPageCount = 0;

        /// <summary>
        /// Set only from a 'p' line of an "Aurora Report Form" layout; otherwise it keeps its
        /// current value, 0 for a new instance.
        /// </summary>
        public int PageCount
        {
            get { return m_formPageCount; }
        }

        public string FormFileName
        {
            get { return m_formFileName; }
            set { m_formFileName = value; }
        }
        public string DataFileName
        {
            get { return m_dataFileName; }
            set { m_dataFileName = value; }
        }
        /// <summary>
        /// Returns the live list. ReadFormFile replaces the list instance, so a reference taken
        /// before a reread keeps the old fields.
        /// </summary>
        public List<LegacyDataField> Fields
        {
            get { return m_fields; }
        }
        public string FormName
        {
            get { return m_formName; }
        }
        public string FormVersion
        {
            get { return m_formVersion; }
        }


        #endregion



        #region public methods



        /// <summary>
        /// Starts with an empty field list, so Fields is not null before ReadFormFile runs.
        /// </summary>
        public LegacyDataFile()
        {
            m_fields = new List<LegacyDataField>();

            // Leaving the count at 0 as there could be attachments but 
            // no page backgrounds.
            m_formPageCount = 0;
        }

        /// <summary>
        /// Only stores the two paths; no file is opened until ReadFormFile or ReadDataFile is
        /// called.
        /// </summary>
        public LegacyDataFile(string _formFileName, string _dataFileName)
            : this()
        {
            // Set the form file name.

            this.m_formFileName = _formFileName;

            if (_dataFileName.Contains(".agm.txt"))
                m_dataFileName = _dataFileName;
            else
                m_dataFileName = _dataFileName;
        }


        #endregion



        #region protected methods

        /// <summary>
        /// Reads the specified files and loads the class structure.
        /// </summary>
        public void ReadFormFile()
        {
            // Each call starts a fresh list, so reading the layout twice does not duplicate
            // fields; the name and version are reset below, while the page count changes only when
            // a new page line is read.
            m_fields = new List<LegacyDataField>();

            // Stays false until a line starting with '&'. Before that, each other non-comment line
            // overwrites sFileType, so the last such line before the '&' decides how the body is
            // parsed.
            bool fHeader;

            // StreamReader throws here if the layout path does not exist.
            StreamReader sr_File = new StreamReader(m_formFileName);

            string sFileType;						// Aurora reports form layout and findata files
            string strLine;							// temporary location of line being read in

            m_formName = string.Empty;
            m_formVersion = string.Empty;

            fHeader = false;
            sFileType = "";

            int line = 0;
            while ((strLine = sr_File.ReadLine()) != null)
            {
                line++;
                // From the 300th line on, the trace output is indented one more level.
                if (line == 300)
                {
                    System.Diagnostics.Trace.Indent();
                }

                System.Diagnostics.Trace.WriteLine("form layout" + line.ToString() + ":" + strLine);
                char[] cStrLine = strLine.ToCharArray();
                // Empty lines are skipped here so that indexing the first character below cannot
                // fail on them.
                if (cStrLine.Length == 0)
                    continue;

                // Determine what type of line we have.

                switch (cStrLine[0])
                {
                    // Any line starting with '&' switches to body parsing and carries no data
                    // itself; within one read, fHeader never returns to false.
                    case '&':
                        {
                            fHeader = true;

                            break;
                        }

                    // '#' lines are skipped both in the header and in the body.
                    case '#':
                        {
                            // Ignore the comments.
                            System.Diagnostics.Trace.WriteLine("");
                            break;
                        }

                    default:
                        {
                            if (fHeader == false)
                            {
                                // Get file type.
                                sFileType = strLine;
                            }
                            else // if fHeader != false
                            {
                                // The file type is matched exactly and case-sensitively against
                                // the text of the header line, so a type line with extra spaces
                                // falls to the default case and its body lines are ignored.
                                switch (sFileType)
                                {
                                    // Aurora report form layout file
                                    case "BEGIN:Aurora Layout":
                                        // Each layout line becomes one field, stamped with the
                                        // form name and version current at this point, so fields
                                        // read before a later name line keep the earlier name.
                                        // Lines that ParseFormLayoutEntry rejects are dropped.
                                        LegacyDataField fd = new LegacyDataField();
                                        fd.FormName = m_formName;
                                        fd.FormVersion = m_formVersion;
                                        if (fd.ParseFormLayoutEntry(strLine) == true)
                                        {
                                            m_fields.Add(fd);
                                            // The dump below only traces the parsed field and has
                                            // no effect on the result.
                                            System.Diagnostics.Trace.Indent();
                                            System.Diagnostics.Trace.WriteLine("field");
                                            System.Diagnostics.Trace.WriteLine("	fd.Name = " + fd.Name);
                                            System.Diagnostics.Trace.WriteLine("	fd.FormName = " + fd.FormName);
                                            System.Diagnostics.Trace.WriteLine("	fd.FormVersion = " + fd.FormVersion);
                                            
                                            System.Diagnostics.Trace.WriteLine("	fd.Constants.Count = " + fd.Constants.Count);
                                            foreach (string s in fd.Constants)
                                                System.Diagnostics.Trace.WriteLine("	fd.Constants = " + s);

                                            System.Diagnostics.Trace.WriteLine("	fd.Page = " + fd.Page);

                                            System.Diagnostics.Trace.WriteLine("fd.Row = " + fd.Row);
                                            System.Diagnostics.Trace.WriteLine("fd.Column = " + fd.Column);
                                            System.Diagnostics.Trace.WriteLine("fd.Width = " + fd.Width);
                                            System.Diagnostics.Trace.WriteLine("fd.Height = " + fd.Height);
                                            System.Diagnostics.Trace.WriteLine("fd.Options = " + fd.Options);
                                            System.Diagnostics.Trace.WriteLine("fd.Script = " + fd.Script);

                                            System.Diagnostics.Trace.WriteLine("fd.FormPageNum = " + fd.FormPageNum);
                                            System.Diagnostics.Trace.WriteLine("fd.FormPanelIndex = " + fd.FormPanelIndex);
                                            System.Diagnostics.Trace.WriteLine("fd.FormColLeft = " + fd.FormColLeft);
                                            System.Diagnostics.Trace.WriteLine("fd.FormColWidth = " + fd.FormColWidth);
                                            System.Diagnostics.Trace.WriteLine("fd.FormRowTop = " + fd.FormRowTop);
                                            System.Diagnostics.Trace.WriteLine("fd.FormRowHeight = " + fd.FormRowHeight);
                                            System.Diagnostics.Trace.WriteLine("fd.FormJustification = " + fd.FormJustification);
                                            System.Diagnostics.Trace.WriteLine("fd.FormBorderWidth = " + fd.FormBorderWidth);

                                            System.Diagnostics.Trace.WriteLine("fd.FormTextItalic = " + fd.FormTextItalic);
                                            System.Diagnostics.Trace.WriteLine("fd.FormTextBold = " + fd.FormTextBold);
                                            System.Diagnostics.Trace.WriteLine("fd.FormTextUnderline = " + fd.FormTextUnderline);
                                            System.Diagnostics.Trace.WriteLine("fd.FormTextPrint = " + fd.FormTextPrint);

                                            System.Diagnostics.Trace.WriteLine("fd.FormTextHeight = " + fd.FormTextHeight);
                                            System.Diagnostics.Trace.WriteLine("fd.FormTextFace = " + fd.FormTextFace);
                                            System.Diagnostics.Trace.WriteLine("fd.FormTextColor = " + fd.FormTextColor);
                                            System.Diagnostics.Trace.WriteLine("fd.FormFileName = " + fd.FormFileName);
                                            System.Diagnostics.Trace.WriteLine("fd.FormCount = " + fd.FormCount);

                                            System.Diagnostics.Trace.WriteLine("fd.DataNumeric = " + fd.DataNumeric);
                                            System.Diagnostics.Trace.WriteLine("fd.DataFormat = " + fd.DataFormat);
                                            System.Diagnostics.Trace.WriteLine("fd.DataDecimals = " + fd.DataDecimals);
                                            System.Diagnostics.Trace.WriteLine("fd.DataAttachFlag = " + fd.DataAttachFlag);
                                            System.Diagnostics.Trace.Unindent();
                                        }
                                        break;
                                    // HTML string lines are parsed into fields the same way,
                                    // through ParseFormHtmlEntry, but without the trace dump.
                                    case "BEGIN:Aurora HTML strings":
                                        LegacyDataField ff = new LegacyDataField();
                                        ff.FormName = m_formName;
                                        ff.FormVersion = m_formVersion;
                                        if (ff.ParseFormHtmlEntry(strLine) == true)
                                        {
                                            m_fields.Add(ff);
                                        }
                                        break;
                                    // Aurora report form file.
                                    case "Aurora Report Form":
                                        // The raw line is kept so the form name can be taken with
                                        // its original case after the line is normalized below.
                                        string strRawLine = strLine;
                                        // Lowercases the line and strips all whitespace, so "Name
                                        // = Tax Form" becomes "name=taxform" and its first letter
                                        // picks the kind of entry.
                                        strLine = Regex.Replace(strLine.ToLower(), @"\s", string.Empty);
                                        cStrLine = strLine.ToCharArray();

                                        // 'n' sets the name, 'v' the version, 'p' the page count,
                                        // and any other first letter is ignored. For "Name = Tax
                                        // Form" the text after '=' is "Tax Form", stored as
                                        // "Tax_Form". For "Pages = 12" the digits give 12; a 'p'
                                        // line without digits makes Int32.Parse throw.
                                        if (cStrLine[0] == Convert.ToChar("n"))						// if its the form name
                                        {                                                   // replace all blanks with underlines
                                            // The name is taken from the original line after the
                                            // '=', keeping its case, with inner blanks replaced.
                                            m_formName = Regex.Replace(strRawLine.Substring(strRawLine.IndexOf('=') + 1).Trim(), @"\s", "_");
                                        }
                                        else if (cStrLine[0] == Convert.ToChar("v"))				// not relevant for Aurora 3.9.0
                                        {
                                            // No point in locking in just one form version as the code handles multiple
                                            // form versions with the same data file -- except we need to ignore the first '1.9.4' line.
                                            if (strLine.Contains("9.4") == false)
                                            {
                                                // The whole normalized line, key included, is stored
                                                // minus its last character: "Version = 4.6.0;"
                                                // becomes "version=4.6.0".
                                                m_formVersion = strLine.Remove(strLine.Length - 1, 1);
                                            }
                                            else
                                            {
                                                // The test runs on the normalized text, so any
                                                // version line containing "9.4" anywhere clears the
                                                // version, not only the first such line.
                                                m_formVersion = string.Empty;
                                            }
                                        }
                                        else if (cStrLine[0] == Convert.ToChar("p"))				// page count
                                        {
                                            // Only the digits of the line are parsed as the
                                            // page count.
                                            m_formPageCount = Int32.Parse(Regex.Replace(strLine, @"\D", string.Empty));
                                        }

                                        break;
                                    case "myCommander Dataform File":						// no code here yet for Dataform
                                        break;
                                    default:
                                        break;
                                }												// end switch sFileType
                            }
                            break;
                        }
                }
            }

            // Close form file.
            sr_File.Close();
        }

        /// <summary>
        /// Reads the path held in m_dataFileName, as set by the constructor, the property or an
        /// earlier call.
        /// </summary>
        public int ReadDataFile()
        {
            return ReadDataFile(m_dataFileName);
        }

        /// <summary>
        /// Returns 1 when all records are read or the binary reader succeeds. Returns 0 for an
        /// unknown version line, a failed binary read, or any exception raised while reading.
        /// </summary>
        public int ReadDataFile(string strDataFile)
        {
            // Assign types and read data file.
            int fileDataType = OLD_AURORA_DATA;
            // Declared outside the try so the catch below can close the reader if opening
            // succeeded.
            ByteStreamReader sr_File = null;
            try
            {
                sr_File = new ByteStreamReader(strDataFile);
                char[] cStrLine = null;
                // GetLineBin returns null at the end of the file, which ends the loop.
                byte[] byteLine = sr_File.GetLineBin();

                // The name is stored only after the reader has opened, so a path that cannot be
                // opened leaves the previous name in place.
                this.m_dataFileName = strDataFile;  // store the filename

                while (byteLine != null)
                {
                    // Determine what type of line we have.
                    switch (byteLine[0])
                    {
                        // Lines starting with ':' are skipped.
                        case (byte)':':
                            {
                                // Ignore the comments.
                                System.Diagnostics.Trace.WriteLine("");
                                break;
                            }
                        default:
                            {
                                // fileDataType is still OLD_AURORA_DATA for older files, so the
                                // first line of every record is read as a version line, not only
                                // the first line of the file.
                                if (fileDataType == OLD_AURORA_DATA)
                                {
                                    // getting AURORA_VERSION line

                                    cStrLine = System.Text.Encoding.Unicode.GetChars(byteLine);

                                    int nVersion;
                                    try
                                    {
                                        // Parsed as hexadecimal: a line reading "201" gives 0x201,
                                        // which is AURORA_VERSION_2.
                                        nVersion = Int32.Parse(new string(cStrLine), System.Globalization.NumberStyles.AllowHexSpecifier);
                                    }
                                    catch (Exception ex)
                                    {
                                        // A version line that cannot be parsed is treated as
                                        // AURORA_VERSION_4, which sends the file to the binary
                                        // reader.
                                        System.Diagnostics.Trace.WriteLine(ex.ToString());
                                        //
                                        // Should really signal error and break since
                                        // we do not have a good Version line *** 
                                        //
                                        nVersion = AURORA_VERSION_4;
                                    }

                                    if ((nVersion == AURORA_VERSION_1) ||
                                        (nVersion == AURORA_VERSION_2) ||
                                        (nVersion == AURORA_VERSION_3))
                                    {
                                        // continue as before
                                        fileDataType = OLD_AURORA_DATA;
                                    }
                                    else if (nVersion == AURORA_VERSION_4)
                                    {
                                        // New file.
                                        fileDataType = NEW_AURORA_DATA;
                                    }
                                    else
                                    {
                                        // A version not listed above stops the read at once and
                                        // returns 0.
                                        sr_File.Close();
                                        return 0;
                                    }
                                }
                                if (fileDataType == NEW_AURORA_DATA)
                                {
                                    // Version 4 files are handed whole to the binary reader, and
                                    // this line reader is closed first.
                                    sr_File.Close();
                                    sr_File = null;
                                    // The binary reader's bool result is mapped to 1 or 0.
                                    return ReadBinaryDataFile(strDataFile) ? 1 : 0;
                                }

                                // Get form name.
                                string strFormname = System.Text.Encoding.ASCII.GetString(sr_File.GetLineBin());

                                System.Diagnostics.Trace.WriteLine("datafileline " + sr_File.LineCount.ToString() + ":" + strFormname);

                                // There is a mark that indicates the name of the form that needs to be associated with 
                                // a header only within an embedded form file.


                                // Get Full File path.
                                string strFullFilePath;
                                // The filename below is the path with its parent directory and one
                                // separator removed: "C:\data\a.dat" has parent "C:\data" and
                                // leaves "a.dat".
                                strFullFilePath = System.Text.Encoding.ASCII.GetString(sr_File.GetLineBin());

                                // Get file parent.
                                string strFileParent = System.IO.Directory.GetParent(strFullFilePath).ToString();

                                // Get real filename.
                                string strFilename = strFullFilePath.Remove(0, strFileParent.Length + 1);


                                // Determine if file is displayed.
                                byteLine = sr_File.GetLineBin();
                                cStrLine = System.Text.ASCIIEncoding.ASCII.GetChars(byteLine);
                                // Parsed as hexadecimal and compared with 0x202: "202" gives true,
                                // while "0" or "201" give false. Non-hex text throws, which ends
                                // the read in the catch with 0.
                                bool fDisplay = Int32.Parse(new string(cStrLine), System.Globalization.NumberStyles.AllowHexSpecifier) == 0x202 ? true : false;

                                // If visible, then ...
                                if (fDisplay == true)
                                {
                                    List<LegacyDataField>.Enumerator efEnum;
                                    for (efEnum = m_fields.GetEnumerator(); efEnum.MoveNext(); )
                                    {
                                        LegacyDataField t = efEnum.Current;

                                        // Fields with a form file name are treated as
                                        // embedded-form fields; those whose form name matches this
                                        // record's form name, ignoring case, are passed over.
                                        if (t.FormFileName.Length > 0)
                                        {
                                            // form name passed in is in the datafile found (not field name)
                                            if (strFormname.Length > 0 && strFormname.ToLower() == t.FormName.ToLower())
                                            {
                                                continue;
                                            }
                                        }

                                        if (efEnum.Current != null)
                                        {
                                            LegacyDataField tmp = efEnum.Current;
                                            // getting the field by name
                                            if (m_fields.Exists(delegate(LegacyDataField item) { return item.Name == tmp.Name; }))
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }

                                // After the record's lines, the loop reads the next line, which
                                // begins the next record.
                                break;
                            }
                    }


                    //
                    // do loop logic
                    //
                    byteLine = sr_File.GetLineBin();

                } // end while


                // Reached only after every line has been read without error.
                sr_File.Close();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                // Any exception while reading yields 0 and closes the data reader.
                if (sr_File != null)
                    sr_File.Close();
                return 0;
            }

            // Reached only when every record was read without an exception.
            return 1;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Holds the values of the binary header in declaration order, with Tag first as its
        /// comment requires.
        /// </summary>
        struct BinaryDataHeaderExCS
        {
            public uint Tag;                // must be first 		

            public ushort HeaderSize;
            public ushort FileVer;

            public string FormName;
            public string FormVer;
            public string FormTitle;

            public ushort nNewFields;		// added in 460
            public ushort nOverrides;		// 460 Overrides

            public int StartOfData;			// first actual data
            public int StartOfAttach;		// start of big attachment items
            public ushort nExtendeds;		// extended data items

            //Unused:
            public ushort nUnused1;			// Unused
            public ushort nUnused2;			// Unused
        }



        private bool ReadBinaryData(ref BinaryReader br, ref byte[] bytData, ref string strData)
        {
            br.ReadInt32();

            return false;
        }
        #endregion

    }
}
