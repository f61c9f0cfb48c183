/*
 * Tests user components hosted on a ReportEngineControl by feeding mouse, key and paint calls into
 * the control's own handlers through a small test subclass. A component is created against a
 * control and then added to the control's UserComponents or to another component's Components or
 * Controls. Only components added this way are reached by the simulated clicks, keys and paints.
 * The facts check the parent and child lists, z-order, hit-testing in component coordinates, focus
 * with key routing, label auto-sizing and painting order. The last fact uses HeaderSubject, which
 * is a real Windows Forms control, so it is hosted on a shown form instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Rendering.UserComponents;
using Xunit;

namespace eldefen.Tests
{
    public class UserComponentTests
    {
        // Hands mouse, key and paint calls to the control the way Windows Forms does.
        class TestControl : ReportEngineControl
        {
            /// <summary>
            /// Replays what a real click delivers. A move with no button comes first so hover state
            /// (MouseEnter, IsMouseOver) is set before the press, and then down, up and click
            /// follow at the same point.
            /// </summary>
            public void Click(int x, int y)
            {
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
                OnMouseDown(e);
                OnMouseUp(e);
                OnMouseClick(e);
            }

            public void Key(Keys key)
            {
                OnKeyDown(new KeyEventArgs(key));
            }

            /// <summary>
            /// Renders into an offscreen bitmap cleared to white, so any pixel still white was not
            /// drawn by the control. The caller owns the returned bitmap and must dispose it.
            /// </summary>
            public Bitmap Paint(int width, int height)
            {
                Bitmap bitmap = new Bitmap(width, height);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    OnPaint(new PaintEventArgs(g, new Rectangle(0, 0, width, height)));
                }
                return bitmap;
            }
        }

        /// <summary>
        /// Exposes the protected ZIndex so stacking order can be compared as numbers, not only
        /// through the string in ExportData.
        /// </summary>
        class Part : LabelUserComponent
        {
            public Part(ReportEngineControl control) : base(control) { }
            public int Z { get { return ZIndex; } }
        }

        /// <summary>
        /// Concrete header with a fixed CompNumber, used here as a container that can take focus.
        /// </summary>
        class Header : CompHeaderBase
        {
            public Header(ReportEngineControl control) : base(control) { }
            public override int CompNumber { get { return 2; } }
        }

        [Fact]
        public void PartsHoldTheirChildrenAndBringToFrontSendToBackReorderThem()
        {
            using (TestControl control = new TestControl())
            {
                Part parent = new Part(control);
                Part a = new Part(control), b = new Part(control), c = new Part(control);
                parent.Components.Add(a);
                parent.Components.Add(b);
                parent.Components.Add(c);
                Assert.Equal(3, parent.Components.Count);
                Assert.Same(parent, b.Parent);
                Assert.Equal(1, parent.Components.IndexOf(b));

                a.BringToFront();                       // 1,1,1 -> a takes 2, then all shift down
                Assert.Equal("2", a.ExportData["z_index"]);
                // b then rises above a, and c drops below everything, giving b > a > c. The export
                // value of -2 shows that SendToBack can go below zero.
                b.BringToFront();
                c.SendToBack();
                Assert.Equal("-2", c.ExportData["z_index"]);
                Assert.True(b.Z > a.Z && a.Z > c.Z);

                // Disposing a child detaches it: the parent's list shrinks to two and the child's
                // Parent is cleared.
                b.Dispose();
                Assert.Equal(2, parent.Components.Count);
                Assert.Null(b.Parent);
                Assert.DoesNotContain(b, parent.Components);
            }
        }

        [Fact]
        public void ClicksThroughTheControlReachThePartUnderTheMouse()
        {
            using (TestControl control = new TestControl { Size = new Size(200, 100) })
            {
                ImageUserComponent button = new ImageUserComponent(control) { Location = new PointF(10, 10), Size = new SizeF(16, 16) };
                control.UserComponents.Add(button);
                int clicks = 0, enters = 0;
                button.Click += (s, e) => clicks++;
                button.MouseEnter += (s, e) => enters++;
                Point down = Point.Empty;
                button.MouseDown += (s, e) => down = e.Location;

                // The button covers 10..26 on both axes, so (15, 20) is inside it, and the
                // MouseDown location (5, 10) is that point minus the button's Location.
                control.Click(15, 20);
                Assert.Equal(1, clicks);
                Assert.Equal(1, enters);
                Assert.Equal(new Point(5, 10), down);        // in the part's own coordinates
                Assert.True(button.IsMouseOver);

                // (100, 80) misses the button, so the click count stays at one and hover ends.
                control.Click(100, 80);
                Assert.Equal(1, clicks);
                Assert.False(button.IsMouseOver);
                // Hit-testing uses the part's bounds and not the last mouse position: (25, 25) is
                // still inside 10..26.
                Assert.Same(button, control.GetUserComponentAt(new Point(25, 25)));
            }
        }

        [Fact]
        public void AFocusableHeaderTakesFocusAndKeys()
        {
            using (TestControl control = new TestControl { Size = new Size(300, 100) })
            {
                // The label sits inside the header at (5, 2)-(65, 18), so the click point (20, 8)
                // lands on the label rather than on bare header area.
                Header header = new Header(control) { Location = new PointF(0, 0), Size = new SizeF(300, 20) };
                LabelUserComponent label = new LabelUserComponent(control) { Text = "Comp 2", Location = new PointF(5, 2), Size = new SizeF(60, 16) };
                header.Controls.Add(label);
                control.UserComponents.Add(header);
                Keys got = Keys.None;
                header.KeyDown += (s, e) => got = e.KeyCode;

                control.Click(20, 8);                        // not focusable yet: nothing takes focus
                Assert.Null(control.FocusedComponent);

                // Focus depends on this attribute: the same click without it left FocusedComponent
                // null.
                header.SetUserComponentAttribute(eldefen.Common.PDFLib.PDFUserComponentAttribute.Focusable, true);
                control.Click(20, 8);                        // a click on the label focuses its header
                Assert.Same(header, control.FocusedComponent);
                Assert.True(header.Focused);
                Assert.True(label.ContainsFocus);
                // Keys go to the focused component's KeyDown handlers.
                control.Key(Keys.F2);
                Assert.Equal(Keys.F2, got);

                control.Click(250, 90);                      // off the parts: focus goes back to the page
                Assert.Null(control.FocusedComponent);
                Assert.False(header.Focused);
            }
        }

        [Fact]
        public void LabelsFitTheirTextAndPartsArePaintedOverThePage()
        {
            using (TestControl control = new TestControl { Size = new Size(200, 100) })
            {
                Header header = new Header(control) { Location = new PointF(0, 0), Size = new SizeF(200, 40), BackColor = Color.Blue };
                // AutoSize is set with no Size, so the label's width and height come from
                // measuring its text once Text is assigned.
                LabelUserComponent label = new LabelUserComponent(control) { AutoSize = true, Location = new PointF(100, 0) };
                int changes = 0;
                label.TextChanged += (s, e) => changes++;
                // One assignment raises TextChanged exactly once.
                label.Text = "Gross %:";
                Assert.Equal(1, changes);
                Assert.True(label.Width > 10 && label.Height > 5);
                ImageUserComponent button = new ImageUserComponent(control) { Location = new PointF(20, 50), Size = new SizeF(16, 16), NoImageText = "X" };
                header.Controls.Add(label);
                control.UserComponents.Add(header);
                control.UserComponents.Add(button);

                // (50, 20) is in the header's blue fill and clear of the label at x 100. (28, 58)
                // is inside the 16 px button spanning (20, 50)-(36, 66). (60, 80) is outside every
                // part and keeps the white clear colour.
                using (Bitmap bitmap = control.Paint(200, 100))
                {
                    Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(50, 20).ToArgb());    // header back colour
                    Color cross = bitmap.GetPixel(28, 58);                                  // no image: red cross in the button
                    Assert.True(cross.R > 200 && cross.G < 80 && cross.B < 80, cross.ToString());
                    Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(60, 80).ToArgb());
                }
            }
        }

        [Fact]
        public void SubjectHeaderPriceDecidesTheUseButtonAndRaisesItsEvents()
        {
            using (Form form = new Form())
            {
                HeaderSubject header = new HeaderSubject { Dock = DockStyle.Fill };
                form.Controls.Add(header);
                form.Show();

                // Price drives EnableUseButton: unpriced text turns the button on and a dollar
                // amount turns it off.
                header.Price = "not priced";
                Assert.True(header.EnableUseButton);
                header.Price = "$250,000";
                Assert.False(header.EnableUseButton);
                // Button.PerformClick does nothing unless the button can be selected, so this
                // click depends on the blank price leaving btnUse enabled and on the form being
                // shown.
                header.Price = "";
                HeaderSubject used = null;
                header.OnUse += s => used = s;
                header.btnUse.PerformClick();
                Assert.Same(header, used);

                CompKeyPressEventArgs key = null;
                header.MarketAreaKeyPressed += (s, e) => key = e;
                // The raiser is called directly, and the comp index given as the second argument
                // comes back as Comp next to the key character.
                header.OnMarketAreaKeyPressed(new KeyPressEventArgs('7'), 0);
                Assert.Equal('7', key.KeyChar);
                Assert.Equal(0, key.Comp);
            }
        }
    }
}
