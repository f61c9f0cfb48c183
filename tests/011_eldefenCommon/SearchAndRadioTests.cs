/*
 * Exercises several common controls by building each in code and driving it through public members
 * or protected handlers. SearchControl's button alternates between starting a search and clearing
 * it, and a handler can cancel the switch. RadioButtonPanel tracks the checked child and reports
 * old and new index. alaRadioButton ties its ForeColor and press handling to Enabled. alaHtmlLabel
 * turns markup into plain text and a hosted LinkLabel whose links carry their href. ListViewSorter
 * compares items by a typed or text column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using eldefen.Common.Controls;
using Xunit;

namespace eldefen.Tests
{
    public class SearchControlTests
    {
        [Fact]
        public void SearchHandsOverTheTextThenTheButtonClearsTheBox()
        {
            using (Form form = new Form())
            {
                SearchControl search = new SearchControl();
                form.Controls.Add(search);
                form.Show();
                List<string> seen = new List<string>();
                // Records each click's button state with the text it carried, so order and payload
                // are checked together.
                search.OnSearchButtonClicked += (s, e) => seen.Add(e.ButtonState + ":" + e.Conditions);

                search.Text = "roof leak";
                // The first search reports SearchStart with the text and switches the button to
                // SearchClear.
                search.PerformSearch();
                Assert.Equal(SearchButtonState.SearchClear, search.ButtonState);

                // The second search still reports the old text with SearchClear, then empties the
                // box and returns to SearchStart.
                search.PerformSearch();
                Assert.Equal(new[] { "SearchStart:roof leak", "SearchClear:roof leak" }, seen);
                Assert.Equal("", search.Text);
                Assert.Equal(SearchButtonState.SearchStart, search.ButtonState);
            }
        }

        [Fact]
        public void CancelledSearchKeepsTheSearchButton()
        {
            using (Form form = new Form())
            {
                SearchControl search = new SearchControl();
                form.Controls.Add(search);
                form.Show();
                // Setting Cancel in the handler keeps the button at SearchStart and leaves the
                // text as it was.
                search.OnSearchButtonClicked += (s, e) => e.Cancel = true;

                search.Text = "smith";
                search.PerformSearch();

                Assert.Equal(SearchButtonState.SearchStart, search.ButtonState);
                Assert.Equal("smith", search.Text);
            }
        }
    }

    public class RadioButtonPanelTests
    {
        [Fact]
        public void CheckingAnotherButtonRaisesSelectionChangedWithOldAndNewIndex()
        {
            RadioButtonPanel panel = new RadioButtonPanel();
            RadioButton retry = new RadioButton { Text = "Retry", Checked = true };
            RadioButton overrideLock = new RadioButton { Text = "Override" };
            panel.Controls.Add(retry);
            panel.Controls.Add(overrideLock);
            // SelectedIndex follows the position in Controls of the button that is already
            // checked.
            Assert.Equal(0, panel.SelectedIndex);

            List<string> changes = new List<string>();
            panel.RadioSelectionChanged += (s, e) => changes.Add(e.OldIndex + ">" + e.NewIndex);

            // Setting the index checks the other button, unchecks the old one and raises a single
            // change carrying both indexes.
            panel.SelectedIndex = 1;

            Assert.Equal(new[] { "0>1" }, changes);
            Assert.False(retry.Checked);
            Assert.Same(overrideLock, panel.SelectedButton);
        }
    }

    public class AlaRadioButtonTests
    {
        private class TestRadio : alaRadioButton
        {
            public void Press() { this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0)); }
        }

        [Fact]
        public void HiddenEnabledRefusesThePressAndShowsTheDisabledColour()
        {
            TestRadio radio = new TestRadio();
            radio.EnabledForeColor = System.Drawing.Color.Black;
            radio.DisabledForeColor = System.Drawing.Color.Gray;

            // While disabled, the press is refused and ForeColor shows DisabledForeColor.
            // Re-enabling switches it to EnabledForeColor and lets the press check the button.
            radio.Enabled = false;
            radio.Press();
            Assert.False(radio.Checked);
            Assert.Equal(System.Drawing.Color.Gray, radio.ForeColor);

            radio.Enabled = true;
            radio.Press();
            Assert.True(radio.Checked);
            Assert.Equal(System.Drawing.Color.Black, radio.ForeColor);
        }
    }

    public class AlaHtmlLabelTests
    {
        [Fact]
        public void MarkupBecomesTextAndLinksThatRaiseLinkClickedWithTheirHref()
        {
            alaHtmlLabel label = new alaHtmlLabel();
            label.Size = new System.Drawing.Size(300, 80);
            // Tags are stripped, <br> becomes a line break, &amp; becomes &, and the anchor text
            // stays in the plain text as a link.
            label.Text = "Order <b>1234</b> was sent.<br>See <a href=\"http://127.0.0.1/help\">help</a> &amp; more";

            Assert.Equal("Order 1234 was sent." + Environment.NewLine + "See help & more", label.PlainText);
            // Link Start and Length index into PlainText, so they pick out the anchor text "help".
            LinkLabel inner = (LinkLabel)label.Controls[0];
            Assert.Single(inner.Links);
            LinkLabel.Link link = inner.Links[0];
            Assert.Equal("help", label.PlainText.Substring(link.Start, link.Length));

            object clicked = null;
            label.LinkClicked += (s, e) => clicked = e.Link.LinkData;
            // OnLinkClicked is protected, so reflection raises it on the inner LinkLabel. The
            // label forwards the click with the href as LinkData.
            typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(inner, new object[] { new LinkLabelLinkClickedEventArgs(link) });
            Assert.Equal("http://127.0.0.1/help", clicked);
        }
    }

    public class ListViewSorterTests
    {
        [Fact]
        public void TypedColumnSortsByValueAndDescendingReverses()
        {
            // Only column 1 is declared an int column. Column 0 has no options and compares as
            // text.
            ListViewSorter sorter = new ListViewSorter(new Dictionary<int, ColumnOptions> { { 1, new ColumnOptions(1, typeof(int)) } });
            ListViewItem a = new ListViewItem(new[] { "b", "9" });
            ListViewItem b = new ListViewItem(new[] { "A", "10" });

            sorter.UpdateSort(1, SortOrder.Ascending);
            // As integers 9 < 10, whereas as text "9" would sort after "10".
            Assert.True(sorter.Compare(a, b) < 0);

            sorter.UpdateSort(0, SortOrder.Ascending);
            // As text "b" sorts after "A".
            Assert.True(sorter.Compare(a, b) > 0);

            sorter.UpdateSort(0, SortOrder.Descending);
            // Descending flips the sign of the same comparison.
            Assert.True(sorter.Compare(a, b) < 0);
        }
    }
}
