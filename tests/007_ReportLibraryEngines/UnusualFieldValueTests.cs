/*
 * Tests how the report engine handles unusual field values: arithmetic on a number beyond the
 * 32-bit range, comparisons that mix text and numbers, an image field given a missing file, and an
 * edit field's value saved to XML and loaded back. Most tests load the same form through
 * LoadedEngine, set one field's text, then read another field or evaluate a parsed script
 * expression against the engine through an EngineNavigation.
 */
using System;
using System.IO;
using System.Xml;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.DataValues;
using ReportLibrary.Engines.Reporting.ScriptParts;
using Xunit;

namespace eldefen.Tests
{
    public class UnusualFieldValueTests
    {
        /// <summary>
        /// CodeBase is a URI, so LocalPath turns it into a file path before the folder is taken;
        /// the form must sit in a Data folder beside the test assembly.
        /// </summary>
        static readonly string FormFile = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(UnusualFieldValueTests).Assembly.CodeBase).LocalPath), "Data", "ExtraCommandsForm.xml");

        static ReportEngine LoadedEngine()
        {
            ReportEngine engine = new ReportEngine();
            // Each test calls this and gets its own engine, so field values set in one test don't
            // carry into the next.
            Assert.True(engine.LoadForm(FormFile, "ExtraCommandsForm", "Extra Commands Test Form", "1"));
            return engine;
        }

        // A number beyond the 32-bit range still has its root taken (Side = Sqrt(Area)).
        [Fact]
        public void SqrtOfANumberBeyondTheIntegerRangeGivesItsRoot()
        {
            ReportEngine engine = LoadedEngine();
            // 10000000000 is 10^10, well above Int32.MaxValue (2147483647); its root is exactly
            // 100000, so the expected text has no fraction.
            engine.SetFieldText("Area", "10000000000");
            Assert.Equal("100000", engine.GetFieldText("Side"));
        }

        // Comparing a field that holds text gives the invalid result, not an error.
        [Fact]
        public void EqualToOnATextFieldIsInvalid()
        {
            ReportEngine engine = LoadedEngine();
            engine.SetFieldText("Area", "north");
            // The expected invalid result is the number -1.0, not false; a null second argument to
            // Parse is accepted.
            Assert.Equal(-1.0, ScriptPart.Parse("Area == 5", null).CalculateValue(new EngineNavigation(engine)));
        }

        // NotEqualTo compares text as text, and numbers by value whatever their types.
        [Fact]
        public void NotEqualToComparesTextAndNumbersOfEitherType()
        {
            ReportEngine engine = LoadedEngine();
            EngineNavigation nav = new EngineNavigation(engine);
            engine.SetFieldText("Area", "north");
            Assert.Equal(false, ScriptPart.Parse("Area != \"north\"", null).CalculateValue(nav));
            Assert.Equal(true, ScriptPart.Parse("Area != \"south\"", null).CalculateValue(nav));
            engine.SetFieldText("Area", "9");
            // With Area at 9, Area / 3 is 3, and Side, the form's Sqrt of Area, is also 3, so the
            // two compare equal even if one is a division result and the other a root.
            Assert.Equal(false, ScriptPart.Parse("Area / 3 != Side", null).CalculateValue(nav));
        }

        // Picking a missing file for an image field leaves the field's own image file on disk.
        [Fact]
        public void ImageFieldKeepsItsFileWhenTheNewOneIsMissing()
        {
            // A GUID-based name in the temp folder keeps runs apart; a real 4x4 PNG is written so
            // the first assignment has a readable image.
            string png = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            using (var bitmap = new System.Drawing.Bitmap(4, 4))
                bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            string form = png + ".xml";
            // The form is written as its own XML file next to the image, with a single Image field
            // named Photo on one page.
            File.WriteAllText(form, "<Form name=\"ImageForm\" title=\"Image Form\" version=\"1\"><Page width=\"8.5\" height=\"11\">"
                + "<Image name=\"Photo\" x=\"1in\" y=\"1in\" width=\"2in\" height=\"2in\"/></Page></Form>");
            ReportEngine engine = new ReportEngine();
            Assert.True(engine.LoadForm(form, "ImageForm", "Image Form", "1"));
            ImageCommand image = (ImageCommand)engine.GetFields(new[] { "Photo" }, true)[0];
            // This first assignment must succeed so the field has an image file of its own before
            // the missing path is offered.
            Assert.True(image.SetFieldDataValueFromString(new EngineNavigation(engine), png));

            // A path to a file that doesn't exist is refused with false, and the image set earlier
            // must still exist on disk afterward.
            Assert.False(image.SetFieldDataValueFromString(new EngineNavigation(engine), png + ".missing"));
            Assert.True(File.Exists(png));
            File.Delete(png);
            File.Delete(form);
        }

        // An edit field's value saved to its node loads again with its text.
        [Fact]
        public void EditFieldValueLoadsItsSavedText()
        {
            // The text has two spaces in a row, so the round trip also shows that inner whitespace
            // is kept.
            EditFieldDataValue value = new EditFieldDataValue { Content = new EditContent("12  Oak St") };
            XmlDocument doc = new XmlDocument();
            XmlNode node = doc.AppendChild(doc.CreateElement(Consts.FIELD_DATA));
            // ToXmlNode takes the node by ref and accepts a null second argument; the element is
            // already appended to the document.
            Assert.True(value.ToXmlNode(ref node, null));

            // With an EditCommand as the owning command, the node must load back as an
            // EditFieldDataValue holding the same text.
            EditFieldDataValue loaded = Assert.IsType<EditFieldDataValue>(FieldDataValue.FromXmlNode(node, new EditCommand()));
            Assert.Equal("12  Oak St", loaded.Content.Text);
        }
    }
}
