/*
 * Loads Data/ExtraCommandsForm.xml from beside the test assembly and checks that its button and
 * call-function elements load as commands on the first page. It also checks that a square-root
 * calc follows its field, and that comparison, string and focus functions evaluate against the
 * loaded fields through EngineNavigation. Each test loads its own engine, so field values never
 * carry over.
 */
using System;
using System.IO;
using System.Linq;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.ScriptParts;
using Xunit;

namespace eldefen.Tests
{
    public class CommandsExtraTests
    {
        /// <summary>
        /// CodeBase is a file URI; LocalPath turns it into a path so the Data folder is found
        /// beside the assembly.
        /// </summary>
        static readonly string FormFile = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(CommandsExtraTests).Assembly.CodeBase).LocalPath), "Data", "ExtraCommandsForm.xml");

        static ReportEngine LoadedEngine()
        {
            ReportEngine engine = new ReportEngine();
            Assert.True(engine.LoadForm(FormFile, "ExtraCommandsForm", "Extra Commands Test Form", "1"));
            return engine;
        }

        /// <summary>
        /// Reaches the form command through the Area field and keeps only the first page's direct
        /// sub-commands of type T.
        /// </summary>
        static T[] CommandsOfPage<T>(ReportEngine a_Engine) where T : BaseCommand
        {
            FormCommand form = a_Engine.GetFields(new[] { "Area" }, true)[0].FormCommand;
            return form.GetPages()[0].SubCommands.OfType<T>().ToArray();
        }

        [Fact]
        public void ButtonElementLoadsAsAButtonField()
        {
            ReportEngine engine = LoadedEngine();
            ButtonCommand button = Assert.Single(CommandsOfPage<ButtonCommand>(engine));
            Assert.Equal("Recalc", button.CommandName);
        }

        [Fact]
        public void CallFunctionElementLoadsWithItsFunctionAndParameters()
        {
            ReportEngine engine = LoadedEngine();
            CallFunctionCommand call = Assert.Single(CommandsOfPage<CallFunctionCommand>(engine));
            Assert.Equal("CopyAreaToSide", call.FunctionName);

            string strName = null;
            System.Collections.ArrayList parameters = null;
            // The quoted second parameter keeps its quotes and its inner comma, so parsing does
            // not split inside quotes.
            Assert.True(CallFunctionCommand.ParseFunctionName(call.OriginalFunctionContent, ref strName, ref parameters));
            Assert.Equal("CopyAreaToSide", strName);
            Assert.Equal(new object[] { "Area", "\"ft, sq\"" }, parameters.ToArray());
        }

        [Fact]
        public void SqrtInACalcFollowsTheField()
        {
            ReportEngine engine = LoadedEngine();
            engine.SetFieldText("Area", "16");
            // 16 is set and its root, 4, is expected back as text.
            Assert.Equal("4", engine.GetFieldText("Side"));
            // A negative number has no root: the calc writes the invalid-number marker.
            engine.SetFieldText("Area", "-4");
            Assert.Equal(EngineInterface.INVALIDNUMBER.ToString(), engine.GetFieldText("Side"));
        }

        [Fact]
        public void EqualToAndNotEqualToCompareFieldValues()
        {
            ReportEngine engine = LoadedEngine();
            engine.SetFieldText("Area", "9");
            EngineNavigation nav = new EngineNavigation(engine);

            // With Area at 9, Side holds 3 from the root calc, so Area == Side gives 0; == answers
            // with the integers 1 and 0, while != answers with booleans.
            Assert.Equal(1, ScriptPart.Parse("Area == 9", null).CalculateValue(nav));
            Assert.Equal(0, ScriptPart.Parse("Area == Side", null).CalculateValue(nav));
            // NotEqualTo compares the values: 9 and 3 differ, as do 9 and 0.
            Assert.Equal(true, ScriptPart.Parse("Area != Side", null).CalculateValue(nav));
            Assert.Equal(true, ScriptPart.Parse("Area != 0", null).CalculateValue(nav));

            // A side holding the invalid-item marker makes the comparison invalid, not false.
            engine.SetFieldText("Area", "-1");
            // The invalid result comes back as the double -1.0, unlike the integers 1 and 0 above.
            Assert.Equal(-1.0, ScriptPart.Parse("Area == 5", null).CalculateValue(nav));
        }

        [Fact]
        public void LessThanStringComparePlainTextAndSetFocusToFieldAreRead()
        {
            ReportEngine engine = LoadedEngine();
            engine.SetFieldText("Area", "9");
            EngineNavigation nav = new EngineNavigation(engine);

            Assert.Equal(true, ScriptPart.Parse("Area < 10", null).CalculateValue(nav));
            Assert.Equal(false, ScriptPart.Parse("Area < 9", null).CalculateValue(nav));
            // Only the sign is checked: the strings first differ at their third character, where c
            // sorts before d.
            Assert.True((int)ScriptPart.Parse("StringCompare(\"abc\", \"abd\")", null).CalculateValue(nav) < 0);
            // PLAINTEXT returns its argument as text without evaluating it.
            Assert.Equal("Area + 1", ScriptPart.Parse("PLAINTEXT(Area + 1)", null).CalculateValue(nav));

            ScriptPart.Parse("SetFocusToField(\"Side\")", null).CalculateValue(nav);
            // The function's return value is ignored; only the engine's current field is checked.
            Assert.Equal("Side", engine.GetCurrentFieldName());
        }
    }
}
