/*
 * Checks drag-reordering in alaListBox by calling its mouse handlers directly on a list of four 20
 * px rows hosted in a shown form. A press picks the row under the mouse, and later moves carry
 * that item to the row under the pointer. The reorder is applied by a timer, so each move is
 * followed by Pump before the item order is read. The facts cover dragging down row by row, a jump
 * up to the first row, a move too small to count, and a list with AllowDragReorder off.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using eldefen.Common.Controls;
using Xunit;

namespace eldefen.Tests
{
    public class AlaListBoxTests
    {
        /// <summary>Passes mouse input to the list box's own handlers.</summary>
        private class TestListBox : alaListBox
        {
            public void Press(int x, int y) { this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
            public void Move(int x, int y) { this.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0)); }
            public void Release(int x, int y) { this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        }

        private static TestListBox CreateList(bool allowDragReorder)
        {
            TestListBox list = new TestListBox();
            list.Size = new System.Drawing.Size(150, 200);
            // Row n spans y 20n to 20n+19, and every press and move coordinate below is chosen
            // against this.
            list.ItemHeight = 20;
            list.AllowDragReorder = allowDragReorder;
            foreach (string s in new[] { "Subject", "Comp 1", "Comp 2", "Comp 3" })
                list.Items.Add(s);
            return list;
        }

        /// <summary>Lets the 100 ms drag timer tick.</summary>
        private static void Pump()
        {
            // Thirty rounds of 10 ms give about 300 ms, enough for several 100 ms ticks. DoEvents
            // lets the timer message be handled on this thread.
            for (int i = 0; i < 30; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        [Fact]
        public void DraggingAnItemDownMovesItRowByRow()
        {
            TestListBox list = CreateList(true);
            using (Form form = new Form())
            {
                form.Controls.Add(list);
                form.Show();

                // Press in row 0 (Subject) and move to row 1: Subject moves one row down.
                list.Press(20, 10);
                list.Move(20, 30);
                Pump();
                Assert.Equal(new object[] { "Comp 1", "Subject", "Comp 2", "Comp 3" }, list.Items.ToArray());

                // y 50 is row 2, so the same dragged item moves down once more.
                list.Move(20, 50);
                Pump();
                list.Release(20, 50);
                Assert.Equal(new object[] { "Comp 1", "Comp 2", "Subject", "Comp 3" }, list.Items.ToArray());

                // After the release, moving no longer drags.
                list.Move(20, 70);
                Pump();
                Assert.Equal(new object[] { "Comp 1", "Comp 2", "Subject", "Comp 3" }, list.Items.ToArray());
            }
        }

        [Fact]
        public void DraggingAnItemUpToTheFirstRowMovesThatItem()
        {
            TestListBox list = CreateList(true);
            using (Form form = new Form())
            {
                form.Controls.Add(list);
                form.Show();

                // Press Comp 2 in row 2 and move straight to row 0: it lands first and Subject and
                // Comp 1 shift down by one.
                list.Press(20, 50);
                list.Move(20, 10);
                Pump();
                list.Release(20, 10);
                Assert.Equal(new object[] { "Comp 2", "Subject", "Comp 1", "Comp 3" }, list.Items.ToArray());
            }
        }

        [Fact]
        public void NoReorderBelowThresholdOrWhenDragReorderIsOff()
        {
            TestListBox list = CreateList(true);
            TestListBox locked = CreateList(false);
            using (Form form = new Form())
            {
                form.Controls.Add(list);
                form.Controls.Add(locked);
                form.Show();

                // Row 0 ends at y 20; moving from y 15 to y 21 enters row 1 but is only 6 px.
                list.Press(20, 15);
                list.Move(20, 21);
                Pump();
                list.Release(20, 21);
                Assert.Equal("Subject", list.Items[0]);

                // The same kind of drag as the first fact, but with AllowDragReorder off nothing
                // moves.
                locked.Press(20, 10);
                locked.Move(20, 50);
                Pump();
                locked.Release(20, 50);
                Assert.Equal("Subject", locked.Items[0]);
            }
        }
    }
}
