/*
 * Tests utility code around reports: the static SystemSetting tree (per-user values, saving and
 * loading, typed reads and its editor form), saving report attributes, parsing legacy script lines
 * and options, converting legacy data files to report XML, unit conversions, and building a
 * side-by-side form from three XML templates. xUnit creates a new instance for each test, so each
 * one gets its own temp folder from the constructor, and Dispose deletes that folder with its
 * contents. SystemSetting is cleared on both ends because its cache is static and shared, and the
 * collection definition keeps these tests from running in parallel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using ReportLibrary.Engines.LegacyTools.DataConversion;
using ReportLibrary.Engines.LegacyTools.ScriptConversion;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Utilities;
using Xunit;

namespace eldefen.Tests
{
    // SystemSetting keeps one static cache, so its tests run one at a time.
    [CollectionDefinition("SystemSetting007", DisableParallelization = true)]
    public class SystemSetting007Collection { }

    [Collection("SystemSetting007")]
    public class UtilitiesTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name gives each test instance a separate folder, so files from one test
        /// never meet another's.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t007c_" + Guid.NewGuid().ToString("N"));

        public UtilitiesTests()
        {
            Directory.CreateDirectory(m_dir);
            // Clearing before the test as well as after means a test never starts with settings
            // left in the static cache by code that ran earlier in the process.
            SystemSetting.ClearSystemSettings();
        }

        public void Dispose()
        {
            SystemSetting.ClearSystemSettings();
            // The recursive delete removes every file the test wrote into the folder.
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void SystemSettingsSaveAndLoadWithPerUserValues()
        {
            Assert.True(SystemSetting.SetSystemSetting("/Display/Colors/Fore", "Default", "#FF0000", true, true, false));
            Assert.True(SystemSetting.SetSystemSetting("/Display/Colors/Fore", "ann", "#00FF00", true, true, false));
            // For this key the fifth argument is false and the sixth true, and below the key reads
            // back AccessableToScripts false and UserOverridable true.
            Assert.True(SystemSetting.SetSystemSetting("/Display/Grid/Size", "Default", "12", true, false, true));
            string file = Path.Combine(m_dir, "settings.xml");
            Assert.True(SystemSetting.Save(file));

            // After the clear nothing is left in memory, so every value read after Load must come
            // from the file.
            SystemSetting.ClearSystemSettings();
            Assert.Null(SystemSetting.GetSystemSettingValue("/Display/Colors/Fore", "Default", true, null));

            Assert.True(SystemSetting.Load(file));
            // #FF0000 reads back as red 255, green 0, blue 0; comparing ToArgb values avoids Color
            // equality, which also compares the color's name.
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), SystemSetting.GetSystemSettingValueAsColor("/Display/Colors/Fore", "Default", Color.Empty).ToArgb());
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), SystemSetting.GetSystemSettingValueAsColor("/Display/Colors/Fore", "ann", Color.Empty).ToArgb());
            // a user without a value of their own reads the default user's value
            Assert.Equal("#FF0000", SystemSetting.GetSystemSettingValue("/Display/Colors/Fore", "bob", true, null));
            // With the fallback flag false, a user without a value of their own gets null instead
            // of the default user's value.
            Assert.Null(SystemSetting.GetSystemSettingValue("/Display/Colors/Fore", "bob", false, null));
            Assert.Equal(12, SystemSetting.GetSystemSettingValueAsInt32("/Display/Grid/Size", "Default", 0));
            SystemSetting size = SystemSetting.GetSystemSetting("/Display/Grid/Size");
            Assert.True(size.UserOverridable);
            Assert.False(size.AccessableToScripts);
            // A key path is split on '/' into a tree: the last segment is the LocalKey, and Parent
            // is the same object the lookup returns for the shorter path.
            Assert.Equal("Size", size.LocalKey);
            Assert.Same(SystemSetting.GetSystemSetting("/Display/Grid"), size.Parent);
        }

        [Fact]
        public void SetSystemSettingCreatesAnUnknownKeyOnlyWhenAsked()
        {
            // Without the create flag, an unknown key is refused and nothing at all is added, not
            // even its parent keys, so the root list stays empty.
            Assert.False(SystemSetting.SetSystemSetting("/Display/Grid/Size", "Default", "12", false, false, false));
            Assert.Empty(SystemSetting.GetRootSystemSettings());

            Assert.True(SystemSetting.SetSystemSetting("/Display/Grid/Size", "Default", "12", true, false, false));
            // Once the key exists, the create flag is no longer needed, and a second set replaces
            // the value.
            Assert.True(SystemSetting.SetSystemSetting("/Display/Grid/Size", "Default", "14", false, false, false));
            Assert.Equal("14", SystemSetting.GetSystemSettingValue("/Display/Grid/Size", "Default", false, null));
        }

        [Fact]
        public void SystemSettingsLoadFailsOnMissingOrForeignFiles()
        {
            // Load returns false, without throwing, for a missing file, for a file with a
            // different root element and for malformed XML.
            Assert.False(SystemSetting.Load(Path.Combine(m_dir, "none.xml")));
            string foreign = Path.Combine(m_dir, "foreign.xml");
            File.WriteAllText(foreign, "<Other><SystemSetting/></Other>");
            Assert.False(SystemSetting.Load(foreign));
            File.WriteAllText(foreign, "<SystemSettings><broken");
            Assert.False(SystemSetting.Load(foreign));
        }

        [Fact]
        public void SystemSettingTypedReadsApplyTheirRules()
        {
            SystemSetting.SetSystemSetting("/A/Flag", "Default", "2", true, false, false);
            SystemSetting.SetSystemSetting("/A/Off", "Default", "0", true, false, false);
            SystemSetting.SetSystemSetting("/A/Word", "Default", "yes", true, false, false);
            SystemSetting.SetSystemSetting("/A/Color", "Default", "red", true, false, false);
            // A numeric value reads as true when nonzero, so "2" gives true with a false default
            // and "0" gives false with a true default.
            Assert.True(SystemSetting.GetSystemSettingValueAsBoolean("/A/Flag", "Default", false));
            Assert.False(SystemSetting.GetSystemSettingValueAsBoolean("/A/Off", "Default", true));
            // The word "yes" isn't read here, so the default comes back either way: true with a
            // true default, false with a false one.
            Assert.True(SystemSetting.GetSystemSettingValueAsBoolean("/A/Word", "Default", true));
            Assert.False(SystemSetting.GetSystemSettingValueAsBoolean("/A/Word", "Default", false));
            // The color name "red" isn't parsed, so the default Blue comes back; a key that was
            // never set likewise returns its default.
            Assert.Equal(Color.Blue, SystemSetting.GetSystemSettingValueAsColor("/A/Color", "Default", Color.Blue));
            Assert.Equal(7.5, SystemSetting.GetSystemSettingValueAsDouble("/A/Missing", "Default", 7.5));
        }

        [Fact]
        public void SettingsEditorShowsTheSettingsAndUpdatesOne()
        {
            SystemSetting.SetSystemSetting("/Display/Grid/Size", "Default", "12", true, false, true);
            using (var editor = new SystemSettingEditor())
            {
                editor.Show();
                // Controls are found by name with a recursive Find, so the test depends on the
                // editor's control names.
                System.Windows.Forms.TreeView tree = (System.Windows.Forms.TreeView)editor.Controls.Find("m_tvSystemSettings", true)[0];
                var key = (System.Windows.Forms.TextBox)editor.Controls.Find("m_tbKey", true)[0];
                var value = (System.Windows.Forms.TextBox)editor.Controls.Find("m_tbDefaultValue", true)[0];
                var update = (System.Windows.Forms.Button)editor.Controls.Find("m_btUpdate", true)[0];
                Assert.Equal("Display", tree.Nodes[0].Text);
                // The tree mirrors the key path: Display, then Grid, then Size, each the first
                // child of the node above it.
                System.Windows.Forms.TreeNode size = tree.Nodes[0].Nodes[0].Nodes[0];
                Assert.Equal("Size", size.Text);

                // Selecting a node fills the key box and the default value box from that setting.
                tree.SelectedNode = size;
                Assert.Equal("Size", key.Text);
                Assert.Equal("12", value.Text);

                // Changing the key and clicking Update renames the setting instead of adding a new
                // one: Grid loses Size and gains Step, whose value is 16 without the surrounding
                // spaces.
                key.Text = "Step";
                value.Text = " 16 ";
                update.PerformClick();
            }
            // These checks run after the editor is disposed, so the change lives in the static
            // settings and not in the form.
            Assert.Equal("16", SystemSetting.GetSystemSettingValue("/Display/Grid/Step", "Default", false, null));
            Assert.True(SystemSetting.GetSystemSetting("/Display/Grid").SubSystemSettingsByLocalKey.ContainsKey("Step"));
            Assert.False(SystemSetting.GetSystemSetting("/Display/Grid").SubSystemSettingsByLocalKey.ContainsKey("Size"));
        }

        [Fact]
        public void ReportInformationLoadsTheAttributesItSaved()
        {
            ReportInformation info = new ReportInformation();
            // LoadAttributes is called with null before the indexer sets the two attributes that
            // are then written under the ProjectInfo element.
            info.LoadAttributes(null);
            info["AttributeWinTOTALVer"] = "7.1";
            info["AttributeSoftwareRelease"] = "2K9";
            XmlDocument doc = new XmlDocument();
            XmlNode project = doc.AppendChild(doc.CreateElement("ProjectInfo"));
            Assert.True(info.SaveAttributes(ref project));

            // The constructor that takes a node loads from it, and CountryCode comes back as US
            // although the test set only two attributes.
            ReportInformation loaded = new ReportInformation(project);
            Assert.Equal("7.1", loaded["AttributeWinTOTALVer"]);
            Assert.Equal(ReportInformation.eCountryCode.US, loaded.CountryCode);
        }

        [Fact]
        public void LegacyScriptLinesBecomeLegacyCommands()
        {
            // The forbidden keyword table is static, so an empty one is set first to keep any
            // field name from being refused here.
            LegacyFieldCommandBase.ForbiddenFieldnameKeywords = new Hashtable();
            // Each Parse call gets the previous command as its second argument, chaining the lines
            // as a script would; the first line has none.
            LegacyCommand begin = LegacyCommand.Parse("BEGIN CALCULATIONS", null);
            Assert.IsType<CALCULATIONSLegacyCommand>(begin);
            Assert.Equal(LegacyCommand.CommandTypes.CALCULATIONS, begin.CommandType);

            // Leading spaces are ignored, and the number after PAGE becomes PageNumber.
            PAGELegacyCommand page = Assert.IsType<PAGELegacyCommand>(LegacyCommand.Parse("  PAGE 2", begin));
            Assert.Equal(2, page.PageNumber);
            Assert.True(page.IsAPrintCommand);

            // Only the word after SECTION becomes the title; the words after it aren't part of it.
            SECTIONLegacyCommand section = Assert.IsType<SECTIONLegacyCommand>(LegacyCommand.Parse("SECTION Subject res 3", page));
            Assert.Equal("Subject", section.Title);

            EDITLegacyCommand edit = Assert.IsType<EDITLegacyCommand>(LegacyCommand.Parse("EDIT SalePrice", section));
            Assert.Equal("SalePrice", edit.FieldName);
            Assert.Equal(LegacyCommand.CommandTypes.EDIT, edit.CommandType);
            Assert.Equal("EDIT SalePrice", edit.OriginalLine);

            ENDLegacyCommand end = Assert.IsType<ENDLegacyCommand>(LegacyCommand.Parse("END CALCULATIONS", edit));
            // END records which block it closes, and an END naming an unknown block gives null
            // instead of a command.
            Assert.Equal(LegacyCommand.CommandTypes.CALCULATIONS, end.EndCommandType);
            Assert.Null(LegacyCommand.Parse("END NOSUCHBLOCK", edit));

            CommentLegacyCommand note = Assert.IsType<CommentLegacyCommand>(LegacyCommand.Parse("; keep the totals", end));
            // The text drops the ';' and the space after it, and a bare ';' gives a blank comment.
            Assert.Equal("keep the totals", note.Text);
            Assert.True(((CommentLegacyCommand)LegacyCommand.Parse(";", end)).IsBlank);

            // A line starting with an unknown keyword gives null.
            Assert.Null(LegacyCommand.Parse("FROB 1 2", end));
        }

        [Fact]
        public void LegacyFieldLineReadsItsPositions()
        {
            LegacyFieldCommandBase.ForbiddenFieldnameKeywords = new Hashtable();
            // Positions come from the words prefixed X, Y, CX and CY after the field name, read as
            // the numbers 10, 20, 30 and 4.
            EDITLegacyCommand edit = Assert.IsType<EDITLegacyCommand>(LegacyCommand.Parse("EDIT name X10 Y20 CX30 CY4", null));
            Assert.Equal("name", edit.FieldName);
            Assert.Equal(new[] { 10.0, 20.0, 30.0, 4.0 }, new[] { edit.X, edit.Y, edit.CX, edit.CY });
        }

        [Fact]
        public void LegacyOptionsParseNamesAndDelimitedValues()
        {
            // OptionTypes is a shared static table that says which options take a value: FONT
            // takes text, while HIDDEN and BOLD take none.
            LegacyOption.OptionTypes[LegacyOption.Options.HIDDEN] = LegacyOption.OptionDataTypes.Null;
            LegacyOption.OptionTypes[LegacyOption.Options.FONT] = LegacyOption.OptionDataTypes.Text;
            LegacyOption.OptionTypes[LegacyOption.Options.BOLD] = LegacyOption.OptionDataTypes.Null;
            ArrayList options = new ArrayList();

            // Names match regardless of case, so 'bold' becomes BOLD, and the first character
            // after '=' is the delimiter, here '/', which lets the value hold spaces.
            Assert.True(LegacyOption.Parse(" HIDDEN FONT=/Times New Roman/ bold", options));
            Assert.Equal(3, options.Count);
            Assert.Equal(LegacyOption.Options.HIDDEN, ((LegacyOption)options[0]).Option);
            Assert.Equal(LegacyOption.Options.FONT, ((LegacyOption)options[1]).Option);
            Assert.Equal("Times New Roman", ((LegacyOption)options[1]).Value);
            Assert.Equal(LegacyOption.Options.BOLD, ((LegacyOption)options[2]).Option);

            // a value without its closing delimiter stops the parse
            Assert.False(LegacyOption.Parse("FONT='Arial", options));
            // The list held three options after the first call and is empty after this failure, so
            // nothing from the earlier call is kept in it.
            Assert.Empty(options);
        }

        [Fact]
        public void LegacyDataFileConvertsToReportData()
        {
            // The form XML only supplies data codes: each File element is one form, and its
            // LegacyData children name that form's values in order.
            string form = Path.Combine(m_dir, "form.xml");
            File.WriteAllText(form,
                "<Form><File><LegacyData dataCode='PRICE'/><LegacyData dataCode='QTY'/></File>" +
                "<File><LegacyData dataCode='NOTE'/></File></Form>");
            string data = Path.Combine(m_dir, "report.data");
            // two header entries, then per form: form id, task id, values two entries apart,
            // and the next form's id right after the last value
            File.WriteAllLines(data, new[] { "H1", "H2", "101", "7", "250000", "-", "3", "102", "8", "hello" });

            // Traced: after the two header entries, form 101 has task 7, then PRICE 250000, the
            // skipped '-', and QTY 3; form 102 follows with task 8 and NOTE hello.
            XmlDocument report = LegacyDataConverter.ConvertDataFileToXmlReportDocument(data, form);

            // Each form becomes one ReportDataSeq with f_id and task_id attributes and one child
            // element for each data code.
            XmlNodeList seqs = report.SelectNodes("/ReportData/ReportDataSeq");
            Assert.Equal(2, seqs.Count);
            Assert.Equal("101", seqs[0].Attributes["f_id"].Value);
            Assert.Equal("7", seqs[0].Attributes["task_id"].Value);
            Assert.Equal("250000", seqs[0].SelectSingleNode("PRICE").InnerText);
            Assert.Equal("3", seqs[0].SelectSingleNode("QTY").InnerText);
            Assert.Equal("102", seqs[1].Attributes["f_id"].Value);
            Assert.Equal("hello", seqs[1].SelectSingleNode("NOTE").InnerText);

            string outFile = Path.Combine(m_dir, "report.xml");
            // The file variant writes the same report document to the given output path.
            Assert.True(LegacyDataConverter.ConvertDataFileToReportDataFile(data, form, outFile));
            Assert.Contains("<PRICE>250000</PRICE>", File.ReadAllText(outFile));
        }

        [Fact]
        public void LegacyDataFileShorterThanItsFormKeepsOnlyCompleteForms()
        {
            string form = Path.Combine(m_dir, "form.xml");
            File.WriteAllText(form, "<Form><File><LegacyData dataCode='PRICE'/></File><File><LegacyData dataCode='NOTE'/></File></Form>");
            string data = Path.Combine(m_dir, "short.data");
            // Form 102 has its two ids but no NOTE value, so only form 101 yields a sequence.
            File.WriteAllLines(data, new[] { "H1", "H2", "101", "7", "250000", "102", "8" });

            XmlDocument report = LegacyDataConverter.ConvertDataFileToXmlReportDocument(data, form);

            Assert.Single(report.SelectNodes("/ReportData/ReportDataSeq"));
        }

        [Fact]
        public void LegacyDataItemsConvertToFormDataDocument()
        {
            // The constructor's first argument is read back as LegacyFormDataFileName, and its
            // flag as IsLegacyFormScript.
            var item = new LegacyDataConversionItem("old.dat", "form.scr", true) { FormID = 12, TaskID = 3 };
            item.DataFields.Add(new LegacyDataField { Name = "OWNER", DataString = "A & B" });

            XmlDocument doc = LegacyDataConverter.ConvertToXmlDocument(new System.Collections.Generic.List<LegacyDataConversionItem> { item });

            XmlNode formData = doc.SelectSingleNode("/Document/FormData");
            Assert.Equal("12", formData.Attributes["f_id"].Value);
            Assert.Equal("3", formData.Attributes["task_id"].Value);
            // The '&' is kept as plain text, so InnerText returns the value unchanged.
            Assert.Equal("A & B", formData.SelectSingleNode("OWNER").InnerText);
            Assert.Equal("old.dat", item.LegacyFormDataFileName);
            Assert.True(item.IsLegacyFormScript);
        }

        [Fact]
        public void MeasurementsConvertBetweenUnits()
        {
            // 1in is 72 points and 2.54cm is one inch; a bare number is taken in the given default
            // unit, so "36" in points is half an inch.
            Assert.Equal(72.0, Utility.ObjectToPoints("1in", 0, Utility.MeasurementUnits.Points), 6);
            Assert.Equal(1.0, Utility.ObjectToInch("2.54cm", 0, Utility.MeasurementUnits.Points), 6);
            Assert.Equal(0.5, Utility.ObjectToInch("36", 0, Utility.MeasurementUnits.Points), 6);
            Assert.Equal(0.5, Utility.ObjectToInch(0.5, 0, Utility.MeasurementUnits.Inches), 6);
            // Text that isn't a measurement returns the default passed in, here -1.
            Assert.Equal(-1.0, Utility.ObjectToPoints("wide", -1, Utility.MeasurementUnits.Points));
            Assert.Equal(25.4, Utility.ConvertUnits(1, Utility.MeasurementUnits.Inches, Utility.MeasurementUnits.Millimeters), 6);
            // The bare "1" is taken as inches here, so it converts to 72 points.
            Assert.Equal(72.0, Utility.ConvertToPoints("1", 0, Utility.MeasurementUnits.Points, Utility.MeasurementUnits.Inches), 6);
            // The fraction is dropped, so 7.9 becomes 7; text that isn't a number gives the
            // default 5, and an empty string with the third argument true gives "dflt".
            Assert.Equal(7, Utility.ObjectToInt32("7.9", 0));
            Assert.Equal(5, Utility.ObjectToInt32("seven", 5));
            Assert.True(Utility.ObjectToBoolean("yes", false));
            Assert.Equal("dflt", Utility.ObjectToString("", "dflt", true));
        }

        [Fact]
        public void SideBySideFormIsBuiltFromItsGridFiles()
        {
            // The major form holds page 1, with one field and the form properties; the subject and
            // comparable templates each hold a single page.
            string major = Path.Combine(m_dir, "major.xml");
            File.WriteAllText(major,
                "<xfdf><pages><page number='1' width='8500' height='11000'><text type='Field' name='Address' x='100' y='200' commandNumber='5'/></page></pages>" +
                "<formProperties code='SXS'/></xfdf>");
            string subject = Path.Combine(m_dir, "subject.xml");
            File.WriteAllText(subject, "<xfdf><page width='9000' height='12000'><text type='Field' name='SubjectPrice' x='10' y='20'/></page></xfdf>");
            string comp = Path.Combine(m_dir, "comp.xml");
            // %col% is replaced as text in both the name and x, so in column 3 'Comp%col%Price' at
            // '%col%00' becomes Comp3Price at 300; comparable columns are numbered from 2, after
            // the subject's column.
            File.WriteAllText(comp, "<xfdf><page width='9000' height='12000'><text type='Field' name='Comp%col%Price' x='%col%00' y='20'/></page></xfdf>");
            string output = Path.Combine(m_dir, "sxs.xml");

            var builder = new SideBySideFormBuilder(major, subject, comp, output, "SXS", 5, PropertyType.Comparable,
                SideBySideFormBuilder.QuickListArrowSide.Right, null, null);
            Assert.True(builder.BuildSxSForm());

            XmlDocument sxs = new XmlDocument();
            sxs.Load(output);
            XmlNode grid = sxs.SelectSingleNode("/xfdf/pages/page[@number='2']");
            // The grid page's width, 9000, comes from the templates and not from the major form's
            // 8500.
            Assert.Equal("9000", grid.Attributes["width"].Value);
            // the subject column, then one column per comparable, at most three
            Assert.Equal(new[] { "SubjectPrice", "Comp2Price", "Comp3Price", "Comp4Price" },
                System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(grid.SelectNodes("text").Cast<XmlNode>(), n => n.Attributes["name"].Value)));
            Assert.Equal("300", grid.SelectSingleNode("text[@name='Comp3Price']/@x").Value);
            // the cover page and the major form's own pages follow
            Assert.NotNull(sxs.SelectSingleNode("/xfdf/pages/page[@number='1']"));
            Assert.NotNull(sxs.SelectSingleNode("/xfdf/pages/page/text[@name='Address']"));
            Assert.NotNull(sxs.SelectSingleNode("/xfdf/formProperties[@code='SXS']"));
        }

        [Fact]
        public void SideBySideFormNeedsAllThreeTemplates()
        {
            string major = Path.Combine(m_dir, "major.xml");
            File.WriteAllText(major, "<xfdf><pages/></xfdf>");
            string broken = Path.Combine(m_dir, "broken.xml");
            File.WriteAllText(broken, "<xfdf><page>");
            string output = Path.Combine(m_dir, "sxs.xml");

            // A subject template that doesn't exist makes the build fail.
            Assert.False(new SideBySideFormBuilder(major, Path.Combine(m_dir, "missing.xml"), major, output, "SXS", 1, PropertyType.Comparable,
                SideBySideFormBuilder.QuickListArrowSide.Right, null, null).BuildSxSForm());
            // A malformed comparable template fails the build as well, and neither failed build
            // leaves an output file.
            Assert.False(new SideBySideFormBuilder(major, major, broken, output, "SXS", 1, PropertyType.Comparable,
                SideBySideFormBuilder.QuickListArrowSide.Right, null, null).BuildSxSForm());
            Assert.False(File.Exists(output));
        }

        [Fact]
        public void LegacyFieldLineNamedByACalculationKeywordIsRefused()
        {
            // MAX is made a forbidden field name, so an EDIT line naming it brings up a notice and
            // is refused.
            LegacyFieldCommandBase.ForbiddenFieldnameKeywords = new Hashtable { { "MAX", null } };
            // Parse shows a modal message box that blocks the test; a WinForms timer still ticks
            // inside the box's message loop and clicks its first button once the box appears.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The converter's notice about the reserved name is answered with OK.
                var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Text == "Form Converter Says...");
                // Ticks before the box opens do nothing, and the timer stops as soon as the box is
                // found, so it clicks only once.
                if (box == null) return;
                timer.Stop();
                box.Controls.OfType<System.Windows.Forms.Button>().First().PerformClick();
            };
            timer.Start();
            LegacyCommand max = LegacyCommand.Parse("EDIT MAX X10", null);
            // The timer is stopped again here so it can't keep ticking if no notice was shown.
            timer.Stop();

            // Once the notice is answered, the line is refused and Parse returns null.
            Assert.Null(max);
        }
    }
}
