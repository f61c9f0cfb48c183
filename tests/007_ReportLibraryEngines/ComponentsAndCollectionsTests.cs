/*
 * Tests three pieces of ReportLibrary. It checks where user components nested inside each other
 * sit on a ReportEngineControl and which one is hit, and that the navigation keys of a
 * side-by-side comps control keep their count when a page is dropped. It also checks that
 * ThreadSafeDictionary can be written during enumeration and reads a missing key as null through
 * the non-generic IDictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ReportLibrary;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Rendering.UserComponents;
using ReportLibrary.Engines.Reporting;
using Xunit;

namespace eldefen.Tests
{
    public class ComponentsAndCollectionsTests
    {
        [Fact]
        public void ANestedPartIsPlacedAtItsParentsOffsetOnceAndIsNotHitWhenHidden()
        {
            using (ReportEngineControl control = new ReportEngineControl { Size = new Size(300, 200) })
            {
                LabelUserComponent parent = new LabelUserComponent(control) { Location = new PointF(100, 50), Size = new SizeF(150, 100) };
                LabelUserComponent child = new LabelUserComponent(control) { Location = new PointF(10, 10), Size = new SizeF(20, 20) };
                parent.Controls.Add(child);
                control.UserComponents.Add(parent);

                // The child's screen position is its own location plus its parent's, (10,10) +
                // (100,50) = (110,60), with the offset added once, not twice.
                Assert.Equal(new PointF(110, 60), child.GetScreenPosition().Location);
                // Point (115,65) lies inside both components, and the visible child wins. Once the
                // child is hidden, the hit goes to the parent.
                Assert.Same(child, control.GetUserComponentAt(new Point(115, 65)));
                child.Visible = false;
                Assert.Same(parent, control.GetUserComponentAt(new Point(115, 65)));
            }
        }

        [Fact]
        public void DroppingACompKeepsTheNavigationKeysOfItsPages()
        {
            // Output goes to a GUID-named temp folder that the finally block removes even when an
            // assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), "t007sxsdrop_" + Guid.NewGuid().ToString("N"));
            string data = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ComponentsAndCollectionsTests).Assembly.CodeBase).LocalPath), "Data", "Sxs");
            Directory.CreateDirectory(dir);
            try
            {
                using (Form form = new Form { Width = 1000, Height = 700 })
                {
                    SideBySideCompsControl control = new SideBySideCompsControl { Dock = DockStyle.Fill };
                    form.Controls.Add(control);
                    form.Show();
                    // The side-by-side form is built from the major, subject and comp fixtures
                    // into sxs.xml, with the shown control passed in.
                    Assert.True(new SideBySideFormBuilder(Path.Combine(data, "major.xml"), Path.Combine(data, "subject.xml"),
                        Path.Combine(data, "comp.xml"), Path.Combine(dir, "sxs.xml"), "1A", 3, PropertyType.Comparable,
                        SideBySideFormBuilder.QuickListArrowSide.Right, null, control).BuildSxSForm());
                    // AltKeyNav is non-public, so it is read by reflection. The same dictionary
                    // object is kept so its count can be compared after the drop.
                    var keys = (Dictionary<string, string>)typeof(SideBySideCompsControl)
                        .GetProperty("AltKeyNav", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control, null);
                    int count = keys.Count;
                    Assert.NotEqual(0, count);

                    Assert.True(control.ReportEngineControl.DropPage(7, 3));

                    // The drop must leave the navigation key count unchanged.
                    Assert.Equal(count, keys.Count);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AThreadSafeDictionaryCanBeWrittenWhileWalkedAndAMissingKeyReadsAsNull()
        {
            ThreadSafeDictionary<string, string> fields = new ThreadSafeDictionary<string, string>();
            fields.Add("Price", "250000");
            fields.Add("Address", "12 Elm Street");

            // A plain Dictionary would throw when keys are added during its foreach. Here the loop
            // finishes and adds the two copies, giving four entries.
            foreach (KeyValuePair<string, string> field in fields)
                fields[field.Key + " Copy"] = field.Value;

            Assert.Equal(4, fields.Count);
            Assert.Equal("250000", fields["Price Copy"]);
            // Through the non-generic IDictionary indexer a missing key gives null, as with
            // Hashtable, instead of KeyNotFoundException.
            Assert.Null(((IDictionary)fields)["Owner"]);
        }
    }
}
