/*
 * Tests HeaderPanel by sending hand-built non-client messages straight to its WndProc. A subclass
 * records the rectangle passed to DrawCloseButton, so clicks can be aimed at the close button that
 * was actually drawn. ShowPanel adds a panel to a shown form and pumps messages until that button
 * has been painted, giving up after 20 rounds. The tests cover the close sequence, clicks that
 * must not close, bounds changes, a WM_NCCALCSIZE that must leave memory untouched, and the ranges
 * of CornerFactor and HeaderOverhang.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using eldefen.Common.Controls;
using Xunit;

namespace eldefen.Tests
{
    public class HeaderPanelTests
    {
        /// <summary>
        /// Win32 message codes for a left button press in the non-client area and for the
        /// non-client size calculation.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_NCCALCSIZE = 0x0083;

        /// <summary>Records where the panel drew its close button and passes messages on to WndProc.</summary>
        private class TestHeaderPanel : HeaderPanel
        {
            /// <summary>
            /// Stays empty until the panel paints its close button; ShowPanel polls on this.
            /// </summary>
            public Rectangle CloseArea { get; private set; }

            protected override void DrawCloseButton(Graphics g, Rectangle rectangle)
            {
                base.DrawCloseButton(g, rectangle);
                this.CloseArea = rectangle;
            }

            public void SendNonClientClick(Point client)
            {
                Point screen = this.PointToScreen(client);
                // Non-client mouse messages carry screen coordinates, Y in the high 16 bits and X
                // in the low 16. X is masked so a negative value cannot spill into Y. For example,
                // (300, 200) packs to 0x00C8012C. Reading Handle also forces the handle to be
                // created.
                Message m = Message.Create(this.Handle, WM_NCLBUTTONDOWN, IntPtr.Zero, new IntPtr((screen.Y << 16) | (screen.X & 0xFFFF)));
                this.WndProc(ref m);
            }

            /// <summary>WM_NCCALCSIZE as Windows sends it at creation: WParam FALSE, LParam one RECT.</summary>
            public void SendNonClientCalcSize(IntPtr rect)
            {
                Message m = Message.Create(IntPtr.Zero, WM_NCCALCSIZE, IntPtr.Zero, rect);
                this.WndProc(ref m);
            }
        }

        private static TestHeaderPanel ShowPanel(Form form, bool closeButton)
        {
            TestHeaderPanel panel = new TestHeaderPanel();
            panel.Text = "Orders";
            panel.CloseButton = closeButton;
            form.Controls.Add(panel);
            form.Show();
            // When closeButton is false the loop ends at once. Otherwise it runs up to 20 rounds
            // of DoEvents plus a 10 ms sleep, about 200 ms, and returns even if nothing was
            // painted, leaving the caller's assertion to fail.
            for (int i = 0; i < 20 && (!closeButton || panel.CloseArea.IsEmpty); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return panel;
        }

        [Fact]
        public void CloseButtonClickRaisesOnClosedThenHidesPanel()
        {
            using (Form form = new Form())
            {
                TestHeaderPanel panel = ShowPanel(form, true);
                Assert.False(panel.CloseArea.IsEmpty);

                object sender = null;
                // closedDuringHandler starts true, so the later False check holds only if the
                // handler ran and saw Closed still false.
                bool visibleDuringHandler = false, closedDuringHandler = true;
                panel.OnClosed += s => { sender = s; visibleDuringHandler = panel.Visible; closedDuringHandler = panel.Closed; };

                // The close button is the 17 x 17 square two pixels in from the top-right corner.
                panel.SendNonClientClick(new Point(panel.CloseArea.Right - 10, panel.CloseArea.Top + 10));

                Assert.Same(panel, sender);
                Assert.True(visibleDuringHandler);
                Assert.False(closedDuringHandler);
                Assert.False(panel.Visible);
                Assert.True(panel.Closed);
            }
        }

        [Fact]
        public void ClickAwayFromCloseButtonOrWithoutOneDoesNotClose()
        {
            using (Form form = new Form())
            {
                TestHeaderPanel panel = ShowPanel(form, true);
                int raised = 0;
                panel.OnClosed += s => raised++;

                // 40 pixels right of the close area's left edge lies outside the 17-pixel square,
                // so nothing is raised and the panel stays visible.
                panel.SendNonClientClick(new Point(panel.CloseArea.Left + 40, panel.CloseArea.Top + 10));
                Assert.Equal(0, raised);
                Assert.True(panel.Visible);

                // A second panel without a close button, on the same form; a click near its
                // top-right corner, where a button would be, must not close it.
                TestHeaderPanel plain = ShowPanel(form, false);
                plain.OnClosed += s => raised++;
                plain.SendNonClientClick(new Point(plain.Width - 12, 10));
                Assert.Equal(0, raised);
                Assert.False(plain.Closed);
            }
        }

        [Fact]
        public void MovedAndResizedPanelTakesItsNewBoundsAndRaisesResize()
        {
            using (Form form = new Form())
            {
                form.Size = new Size(600, 500);
                TestHeaderPanel panel = ShowPanel(form, false);
                int resized = 0;
                panel.Resize += (s, e) => resized++;

                // Bounds is set directly, and DoEvents lets pending messages run before the bounds
                // and the Resize count are checked.
                panel.Bounds = new Rectangle(40, 30, 400, 300);
                Application.DoEvents();

                Assert.Equal(new Rectangle(40, 30, 400, 300), panel.Bounds);
                Assert.True(resized > 0);
            }
        }

        [Fact]
        public void NonClientCalcSizeWithOneRectangleWritesNothingPastIt()
        {
            // One RECT and the 16 bytes after it, which belong to someone else.
            int[] memory = { 0, 0, 392, 304, 7, 7, 7, 7 };
            // 32 bytes hold the 8 ints. Assert.Equal compares the whole buffer, so both the RECT
            // and the guard sevens after it must come back unchanged.
            IntPtr buffer = Marshal.AllocHGlobal(32);
            try
            {
                Marshal.Copy(memory, 0, buffer, 8);
                // The panel is never shown; the message goes straight to WndProc with a zero
                // window handle.
                using (TestHeaderPanel panel = new TestHeaderPanel())
                    panel.SendNonClientCalcSize(buffer);
                int[] after = new int[8];
                Marshal.Copy(buffer, after, 0, 8);
                Assert.Equal(memory, after);
            }
            finally
            {
                // Freed in finally so the buffer is released even when an assertion throws.
                Marshal.FreeHGlobal(buffer);
            }
        }

        [Fact]
        public void CornerFactorOutsideZeroToTenIsRejected()
        {
            using (HeaderPanel panel = new HeaderPanel())
            {
                // 10 is accepted as the top of the range; 11 for CornerFactor and -1 for
                // HeaderOverhang must throw ArgumentOutOfRangeException.
                panel.CornerFactor = 10;
                Assert.Equal(10, panel.CornerFactor);
                Assert.Throws<ArgumentOutOfRangeException>(() => panel.CornerFactor = 11);
                Assert.Throws<ArgumentOutOfRangeException>(() => panel.HeaderOverhang = -1);
            }
        }
    }
}
