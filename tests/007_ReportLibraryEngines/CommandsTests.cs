/*
 * Loads CalcShareForm.xml, and in one test CalcOperatorsForm.xml from the same Data folder. It
 * checks that editing fields runs calcs and copies shared values, including through undo and redo,
 * and that field attributes and check boxes load as expected. Other tests call the script parser
 * directly through Calculate, along with the command factory, a field's own undo stack, conversion
 * helpers and the legacy option parser. Expected values are boxed, so Assert.Equal also checks the
 * result type: 6m passes only for a decimal result and 6.0 only for a double.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using ReportLibrary.Engines.LegacyTools.ScriptConversion;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.ScriptParts;
using Xunit;

namespace eldefen.Tests
{
    public class CommandsTests
    {
        static readonly string FormFile = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(CommandsTests).Assembly.CodeBase).LocalPath), "Data", "CalcShareForm.xml");

        static ReportEngine LoadedEngine()
        {
            ReportEngine engine = new ReportEngine();
            Assert.True(engine.LoadForm(FormFile, "CalcShareForm", "Calc and Share Test Form", "1"));
            return engine;
        }

        static BaseFieldCommand Field(ReportEngine a_Engine, string a_strName)
        {
            // Index 0 throws if no field has the name.
            return a_Engine.GetFields(new[] { a_strName }, true)[0];
        }

        static object Calculate(string a_strScript, ReportEngine a_Engine)
        {
            // Each call parses afresh and reads field values through a new navigation over the
            // engine.
            return ScriptPart.Parse(a_strScript, null).CalculateValue(new EngineNavigation(a_Engine));
        }

        // Job: set a field; the calculation and the shared value follow.
        [Fact]
        public void EditRunsTheCalculationAndTheShareCarriesItToTheOtherPage()
        {
            ReportEngine engine = LoadedEngine();

            engine.SetFieldText("Price", "10");
            engine.SetFieldText("Tax", "2.5");

            // 10 + 2.5 gives 12.5 in Total, and the share copies it to TotalCopy.
            Assert.Equal("12.5", engine.GetFieldText("Total"));
            Assert.Equal("12.5", engine.GetFieldText("TotalCopy"));
        }

        // Job: undo and redo of an edit; the calculated and shared fields follow the restored value.
        [Fact]
        public void UndoAndRedoOfAnEditAreFollowedByCalculationAndShare()
        {
            ReportEngine engine = LoadedEngine();
            engine.SetFieldText("Price", "10");
            engine.SetFieldText("Tax", "5");

            // Undo restores Tax to its start value of 0, so the copy follows Total back to 10 + 0;
            // Redo brings both to 10 + 5 = 15.
            Assert.True(engine.Undo());
            Assert.Equal("0", engine.GetFieldText("Tax"));
            Assert.Equal("10", engine.GetFieldText("TotalCopy"));

            Assert.True(engine.Redo());
            Assert.Equal("15", engine.GetFieldText("Total"));
            Assert.Equal("15", engine.GetFieldText("TotalCopy"));
        }

        [Fact]
        public void EditingTheSharedCopyReachesTheOriginalButNoCalculationOverwritesIt()
        {
            ReportEngine engine = LoadedEngine();
            engine.SetFieldText("Price", "1");

            // The copy's 99 reaches Total through the share, and no calc resets Total to 1 + 0.
            engine.SetFieldText("TotalCopy", "99");

            Assert.Equal("99", engine.GetFieldText("Total"));
            Assert.Equal("1", engine.GetFieldText("Price"));
        }

        [Fact]
        public void FormAttributesGiveNameTabStartValueAndShare()
        {
            ReportEngine engine = LoadedEngine();
            BaseFieldCommand tax = Field(engine, "Tax");

            Assert.Equal("Tax", tax.FieldName);
            // Tab position and start value come from the form file's attributes.
            Assert.Equal(2, tax.EditTabPosition);
            Assert.Equal("0", tax.GetFieldDataValueAsString(false));
            Assert.Equal("TotalShare", Field(engine, "TotalCopy").SharedDataName);
            // A field with no share has a null share name, not an empty one.
            Assert.Null(Field(engine, "Price").SharedDataName);
        }

        [Fact]
        public void CheckBoxTakesTheFirstCharacterAndEmptyClearsIt()
        {
            ReportEngine engine = LoadedEngine();

            // Only the first character is kept, so Yes is stored as Y.
            engine.SetFieldText("Taxable", "Yes");
            Assert.Equal("Y", engine.GetFieldText("Taxable"));
            Assert.Equal('Y', ((CheckBoxCommand)Field(engine, "Taxable")).GetCheck());

            engine.SetFieldText("Taxable", "");
            // Emptying the box leaves no value at all, so the string read back is null.
            Assert.Null(Field(engine, "Taxable").GetFieldDataValueAsString(true));
        }

        [Fact]
        public void CalcLabelsAreTheNamesItReadsButNotItsFunctions()
        {
            CalcCommand calc = new CalcCommand();
            calc.Content = "Total = Ceiling(Price) + Tax\nNote = \"Price\" + Tax";

            // Tax is listed before Price. The quoted "Price" is text, Ceiling is a function and
            // Total is an assignment target, so none of them adds a label.
            Assert.Equal(new[] { "Tax", "Price" }, calc.GetLabels());
            Assert.True(calc.HasLabel("price"));
            Assert.False(calc.HasLabel("Ceiling"));
            Assert.False(calc.HasLabel("Total"));
            // Labels match without regard to case: adding TAX finds Tax already there and returns
            // false, and removing tax succeeds.
            Assert.False(calc.AddLabelData("TAX"));
            Assert.True(calc.RemoveLabelData("tax"));
            Assert.Equal(new[] { "Price" }, calc.GetLabels());
        }

        [Fact]
        public void ScriptsAddNumbersJoinTextAndReadFields()
        {
            ReportEngine engine = LoadedEngine();
            engine.SetFieldText("Price", "4");

            // The number types differ by operation: 4 + 2.5 gives the double 6.5 and 4 / 2 the
            // decimal 2. A name that is no field comes back as its own text.
            Assert.Equal(6.5, Calculate("Price + 2.5", engine));
            Assert.Equal("Price is 4", Calculate("\"Price is \" + Price", engine));
            Assert.Equal(2m, Calculate("Price / 2", engine));
            Assert.Equal(true, Calculate("Price >= 4", engine));
            Assert.Equal(false, Calculate("(Price + 1) <= 4", engine));
            Assert.Equal("Unknown", Calculate("Unknown", engine));
        }

        // Job: a calc with - and * follows its fields, * first; text in a field leaves the result as it was.
        [Fact]
        public void CalcWithOperatorsFollowsItsFieldsAndTextDoesNotStopTheEdit()
        {
            ReportEngine engine = new ReportEngine();
            Assert.True(engine.LoadForm(Path.Combine(Path.GetDirectoryName(FormFile), "CalcOperatorsForm.xml"), "CalcOperatorsForm", "Calc Operators Test Form", "1"));

            engine.SetFieldText("SalePrice", "310000");
            engine.SetFieldText("Concessions", "1500");
            engine.SetFieldText("Units", "2");
            // 310000 - 1500 * 2 = 307000, which only holds if * binds before -.
            Assert.Equal("307000", engine.GetFieldText("Indicated"));

            // The text stays in Concessions, and Indicated keeps 307000 rather than being cleared.
            engine.SetFieldText("Concessions", "n/a");
            Assert.Equal("n/a", engine.GetFieldText("Concessions"));
            Assert.Equal("307000", engine.GetFieldText("Indicated"));
            engine.SetFieldText("Concessions", "");   // an empty field counts as 0
            // With Concessions read as 0, 310000 - 0 * 2 leaves 310000.
            Assert.Equal("310000", engine.GetFieldText("Indicated"));
        }

        [Fact]
        public void ScriptOperatorsBindByPrecedenceAndSignsAndFunctionsAreValues()
        {
            ReportEngine engine = LoadedEngine();
            engine.SetFieldText("Price", "4");

            Assert.Equal(6m, Calculate("2 * 3", engine));
            Assert.Equal(3m, Calculate("5 - 2", engine));
            // 150 / 2 is 75 before the addition, and this mix is expected to give a double, while
            // * and - alone give decimals.
            Assert.Equal(310075.0, Calculate("310000 + 150 / 2", engine));
            // Subtraction runs left to right: (10 - 4) - 5 = 1, not 10 - (-1) = 11.
            Assert.Equal(1m, Calculate("10 - 4 - 5", engine));
            Assert.Equal(-6m, Calculate("-2 * (1 + 2)", engine));
            // The minus after * is read as a sign on 2, giving 4 * -2 = -8.
            Assert.Equal(-8m, Calculate("Price * -2", engine));
            Assert.Equal(true, Calculate("Price * 2 >= 8", engine));
            Assert.Equal(1024.0, Calculate("Pow(2, 10)", engine));
            Assert.Equal(3.0, Calculate("MIN(Price, 3)", engine));
            Assert.Equal(5.0, Calculate("Sqrt(16) + 1", engine));
            Assert.Equal(0.00002m, Calculate("1e-5 * 2", engine));
            // Minimum is not called as a function, so it comes back as its own text.
            Assert.Equal("Minimum", Calculate("Minimum", engine));
            Assert.Throws<ReportLibrary.Engines.FunctionInvalidException>(() => Calculate("\"a\" * 2", engine));
        }

        [Fact]
        public void BuiltInFunctionsAreParsedByName()
        {
            ReportEngine engine = LoadedEngine();

            // FormatNumber returns text, while Ceiling and Log10 return doubles.
            Assert.Equal(3.0, Calculate("Ceiling(2.1)", engine));
            Assert.Equal(2.0, Calculate("Log10(100)", engine));
            Assert.Equal("3.14", Calculate("FormatNumber(3.14159, 2)", engine));
            // Price has not been set in this test, so it counts as empty until 1 is written.
            Assert.Equal(true, Calculate("IsFieldEmpty(Price)", engine));
            engine.SetFieldText("Price", "1");
            Assert.Equal(false, Calculate("IsFieldEmpty(Price)", engine));
        }

        [Fact]
        public void NamedFunctionsComputeFromTheirParametersAndMessageBoxGivesTheButtonClicked()
        {
            ReportEngine engine = LoadedEngine();
            engine.SetFieldText("Price", "-4");

            Assert.Equal(4.0, Calculate("Abs(Price)", engine));
            // Compared to ten decimal places, since the double result need not equal Math.PI
            // exactly.
            Assert.Equal(Math.PI, (double)Calculate("Acos(-1)", engine), 10);
            Assert.Equal(4.0, Calculate("ReflectSign(Price)", engine));
            // The number field joins as its text, so Oak, -4 and " St" become Oak-4 St.
            Assert.Equal("Oak-4 St", Calculate("Concat(\"Oak\", Price, \" St\")", engine));
            // The index comes back as text: k is at zero-based position 2 in Oak Street.
            Assert.Equal("2", Calculate("IndexOf(\"Oak Street\", \"k\")", engine));
            Assert.Equal("  Oak", Calculate("EditAlign(\" Oak \", 7)", engine));
            // The field names are sorted before comparing, so their returned order does not
            // matter.
            Assert.Equal(new[] { "Price", "Tax", "Taxable", "Total", "TotalCopy" }, ((string)Calculate("ConfirmFieldStates()", engine)).Split('|').OrderBy(n => n));

            // Started before Calculate, because MessageBox blocks in its own modal loop until a
            // button is clicked.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The box shown carries the caption given; its No button answers.
                var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Text == "Oak St");
                if (box == null) return;
                timer.Stop();
                // The & is removed because button text may mark a mnemonic key.
                box.Controls.OfType<System.Windows.Forms.Button>().First(b => b.Text.Replace("&", "") == "No").PerformClick();
            };
            timer.Start();
            Assert.Equal(System.Windows.Forms.DialogResult.No, Calculate("MessageBox(\"Taxable?\", \"Oak St\", \"YesNo\")", engine));
        }

        [Fact]
        public void DivisionByZeroAndDivisionOfTextFail()
        {
            ReportEngine engine = LoadedEngine();

            // Numeric division by zero throws; dividing text throws the engine's own exception
            // instead.
            Assert.Throws<DivideByZeroException>(() => Calculate("4 / 0", engine));
            Assert.Throws<ReportLibrary.Engines.FunctionInvalidException>(() => Calculate("\"a\" / 2", engine));
        }

        [Fact]
        public void CommandNamesOfFormFilesWithAndWithoutCommandSuffix()
        {
            CommandOptions options = new CommandOptions();

            // Names match without regard to case and with or without the Command suffix. #text,
            // the name XmlNode gives text nodes, and the base type BaseFieldCommand both give
            // null.
            Assert.IsType<EditCommand>(options.CreateNewCommand("Edit"));
            Assert.IsType<CheckBoxCommand>(options.CreateNewCommand("checkboxcommand"));
            Assert.Null(options.CreateNewCommand("#text"));
            Assert.Null(options.CreateNewCommand("BaseFieldCommand"));
        }

        [Fact]
        public void FieldUndoStackUndoesRedoesAndRunsOut()
        {
            EditCommand edit = new EditCommand();
            // A new field has nothing to undo.
            Assert.False(edit.PerformInnerUndo());

            edit.SetFieldDataValueFromString(null, "a", false);
            edit.SetFieldDataValueFromString(null, "b", false);
            // Setting the value it already holds is no change and returns false.
            Assert.False(edit.SetFieldDataValueFromString(null, "b", false));

            // The flag picks undo when true and redo when false: undo goes back to a, redo returns
            // to b, and a second redo finds nothing.
            Assert.True(edit.PerformInnerUndo(true));
            Assert.Equal("a", edit.Text);
            Assert.True(edit.PerformInnerUndo(false));
            Assert.Equal("b", edit.Text);
            Assert.False(edit.PerformInnerUndo(false));
        }

        [Fact]
        public void ConversionsReportFailureAndOrderMixedValues()
        {
            bool bOK = true;
            // Bad text gives 0.0 and clears the flag passed by ref.
            Assert.Equal(0.0, DataConversionTools.ConvertToDouble("abc", "", ref bOK));
            Assert.False(bOK);

            bOK = true;
            // A numeric 2 converts to true and leaves the flag set.
            Assert.True(DataConversionTools.ConvertToBool("2", "", ref bOK));
            Assert.True(bOK);

            // 2 sorts before 10.5 as a number; compared as text, "2" would come after "10.5".
            Assert.True(DataConversionTools.CompareObjects(2, 10.5) < 0);
            // Null is expected to sort before any text.
            Assert.True(DataConversionTools.CompareObjects(null, "a") < 0);
            Assert.Equal(0, DataConversionTools.CompareObjects("b", "b"));
        }

        [Fact]
        public void ValueTypesConvertFromFormText()
        {
            // The enum is read from its qualified text.
            Assert.Equal(HorzAligns.Center, ScriptPart.ConvertStringToValueType(typeof(HorzAligns), "HorzAligns.Center"));
            // Compared by ToArgb, because Color equality also compares names and a parsed colour
            // may not match FromArgb by name.
            Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0).ToArgb(),
                ((System.Drawing.Color)ScriptPart.ConvertStringToValueType(typeof(System.Drawing.Color), "#FF0000")).ToArgb());
            Assert.Equal(false, ScriptPart.ConvertStringToValueType(typeof(bool), "0"));
            Assert.Equal(HorzAligns.Right, GenericEditCommand.ConvertObjectToEditCommandHAlign("r"));
        }

        // Legacy script options: a number or a colour after its option name is read, and the options after it too.
        [Fact]
        public void LegacyNumberAndColourOptionsAreReadWithTheirValues()
        {
            // The test sets the data type for each option it parses: Number reads 12, Color reads
            // three comma-separated parts, and Null takes no value.
            LegacyOption.OptionTypes[LegacyOption.Options.SZ] = LegacyOption.OptionDataTypes.Number;
            LegacyOption.OptionTypes[LegacyOption.Options.FG] = LegacyOption.OptionDataTypes.Color;
            LegacyOption.OptionTypes[LegacyOption.Options.ITALIC] = LegacyOption.OptionDataTypes.Null;
            System.Collections.ArrayList options = new System.Collections.ArrayList();

            Assert.True(LegacyOption.Parse("SZ=12 FG=0,0,255 ITALIC", options));
            Assert.Equal(new[] { LegacyOption.Options.SZ, LegacyOption.Options.FG, LegacyOption.Options.ITALIC },
                options.Cast<LegacyOption>().Select(o => o.Option).ToArray());
            // The number comes back as a double, and the colour as blue built from its three
            // parts.
            Assert.Equal(12.0, ((LegacyOption)options[0]).Value);
            Assert.Equal(System.Drawing.Color.FromArgb(0, 0, 255), ((LegacyOption)options[1]).Value);
        }

        // Typing after every edit of a field has been undone starts a new undo item.
        [Fact]
        public void TypingAfterEveryEditIsUndoneStartsANewUndoItem()
        {
            // The stack is reset before use. One typing change yields one item, and a second
            // extract finds the stack empty.
            EditInnerUndoStack stack = new EditInnerUndoStack();
            stack.ResetStack(null);
            Assert.True(stack.AddChange(EditInnerUndo.ActionTypes.Typing, 0, 0, 0, 1, new EditContent(""), false));
            Assert.NotNull(stack.ExtractUndoItem());
            Assert.Null(stack.ExtractUndoItem());

            // After the stack is emptied, new typing must start a fresh item, here of length 1
            // with the caret at 0.
            Assert.True(stack.AddChange(EditInnerUndo.ActionTypes.Typing, 0, 0, 0, 1, new EditContent(""), false));
            EditInnerUndo item = stack.ExtractUndoItem();
            Assert.Equal(1, item.NewContentLength);
            Assert.Equal(0, item.CaretIndex);
        }
    }
}
