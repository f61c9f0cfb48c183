/*
 * Checks UADParser on fields from a generated one-page form. LoadFields writes a form with one
 * Edit box per name, loads it into a ReportEngine and returns the field commands in the order
 * asked. The test puts raw text into a field, parses it, and checks the return code, the rewritten
 * text and the messages raised through OnUADParserMessage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using eldefen.Appraisal.Report;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using Xunit;

namespace eldefen.Tests
{
    public class UADParserTests
    {
        static BaseFieldCommand[] LoadFields(params string[] names)
        {
            // The form file is needed only while LoadForm runs, so it is deleted right after. The
            // GUID keeps separate runs from clashing.
            string file = Path.Combine(Path.GetTempPath(), "t046uad_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<Form name=\"UAD\" title=\"UAD\" version=\"1\"><Page width=\"8.5\" height=\"11\">" +
                string.Concat(names.Select((n, i) => "<Edit name=\"" + n + "\" x=\"1in\" y=\"" + (i + 1) + "in\" width=\"4in\" height=\"0.25in\"/>")) +
                "</Page></Form>");
            ReportEngine engine = new ReportEngine();
            Assert.True(engine.LoadForm(file, "UAD", "UAD", "1"));
            File.Delete(file);
            List<BaseFieldCommand> fields = engine.GetForm("UAD").GetPages()[0].GetFields().OfType<BaseFieldCommand>().ToList();
            // A field is matched on FieldName, falling back to CommandName when FieldName is null.
            // Single throws if a name matches no field or several.
            return names.Select(n => fields.Single(f => (f.FieldName ?? f.CommandName) == n)).ToArray();
        }

        [Fact]
        public void ConditionViewAndLocationAreParsedToTheirStandardFormAndBadRatingsRejected()
        {
            BaseFieldCommand[] fields = LoadFields("Condition", "C1_View", "Location");
            UADParser parser = new UADParser();
            List<string> messages = new List<string>();
            parser.OnUADParserMessage += (s, e) => messages.Add(e.FieldName + ": " + e.Message);

            fields[0].SetFieldDataValueFromString(null, " c3 ; no updates in the prior 15 years ");
            // A return of 0 means accepted. The rating is upper-cased, the spaces around the
            // separator are dropped and the remark gets a capital letter, so " c3 ; no updates..."
            // becomes "C3;No updates...".
            Assert.Equal(0, parser.ParseUADField(fields[0]));
            Assert.Equal("C3;No updates in the prior 15 years", fields[0].GetFieldDataValueAsString(false));

            fields[1].SetFieldDataValueFromString(null, "b;wtr;Lake front");
            Assert.Equal(0, parser.ParseUADField(fields[1]));
            // The view codes are capitalised (b to B, wtr to Wtr) while the free text after them
            // is kept as typed.
            Assert.Equal("B;Wtr;Lake front", fields[1].GetFieldDataValueAsString(false));
            Assert.Empty(messages);

            fields[0].SetFieldDataValueFromString(null, "C7;Kitchen-not updated");
            // A refused value returns -1 and is left as it was, and the message quotes the bad
            // rating.
            Assert.Equal(-1, parser.ParseUADField(fields[0]));
            Assert.Equal("C7;Kitchen-not updated", fields[0].GetFieldDataValueAsString(false));

            fields[2].SetFieldDataValueFromString(null, "N");
            // A rating with no factors after it is refused.
            Assert.Equal(-1, parser.ParseUADField(fields[2]));
            Assert.Equal(new[] { "Condition: The condition rating must be C1 to C6: C7", "Location: The location needs one or two factors after its rating: N" }, messages);

            // Suppressed messages are not raised; the text is still refused.
            parser.SupressMessages = true;
            fields[1].SetFieldDataValueFromString(null, "X;Wtr;");
            Assert.Equal(-1, parser.ParseUADField(fields[1]));
            Assert.Equal(2, messages.Count);
        }
    }
}
