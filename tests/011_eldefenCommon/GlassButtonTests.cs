/*
 * Tests GlassButton, HoverButton and alaCheckBox by raising clicks or changing state and then
 * rendering each control with DrawToBitmap. The drawing is checked by counting pixels that are
 * near an expected colour or darker than a brightness limit. CountNear treats a pixel as a match
 * when each of R, G and B is within the tolerance of the target, so the tolerance each test passes
 * decides how loose the match is. AlaCheckBoxTests uses a subclass that exposes the protected
 * OnClick, and it counts dark pixels only inside the control's BoxRectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using eldefen.Common.Controls;
using Xunit;

namespace eldefen.Tests
{
    public class GlassButtonTests
    {
        /// <summary>
        /// Renders at the control's current size; a zero width or height would make the Bitmap
        /// constructor throw, so callers set Size before drawing.
        /// </summary>
        private static Bitmap Draw(Control control)
        {
            Bitmap bmp = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bmp, new Rectangle(0, 0, control.Width, control.Height));
            return bmp;
        }

        /// <summary>
        /// Each channel is checked on its own rather than by colour distance. With tolerance 40 and
        /// target (245, 150, 40), the pixel (210, 180, 70) counts because its differences are 35,
        /// 30 and 30. Alpha is ignored.
        /// </summary>
        private static int CountNear(Bitmap bmp, Color color, int tolerance)
        {
            int n = 0;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                {
                    Color c = bmp.GetPixel(x, y);
                    if (Math.Abs(c.R - color.R) <= tolerance && Math.Abs(c.G - color.G) <= tolerance && Math.Abs(c.B - color.B) <= tolerance)
                        n++;
                }
            return n;
        }

        [Fact]
        public void ClickRaisesClickAndPaintsGlassFace()
        {
            using (Form form = new Form())
            {
                GlassButton button = new GlassButton();
                button.Text = "&OK";
                button.Size = new Size(80, 26);
                button.Colour = GlassButton.ColourScheme.Orange;
                form.Controls.Add(button);
                int clicks = 0;
                button.Click += (s, e) => clicks++;
                // The form is shown so the button is visible and has a handle before PerformClick.
                form.Show();

                button.PerformClick();

                Assert.Equal(1, clicks);

                // The bound is 80 * 26 / 4 = 520 pixels, a quarter of the 2080 in the bitmap, each
                // within 40 per channel of (245, 150, 40).
                using (Bitmap bmp = Draw(button))
                {
                    // The orange glass face fills most of the button.
                    Assert.True(CountNear(bmp, Color.FromArgb(245, 150, 40), 40) > 80 * 26 / 4);
                }
            }
        }

        [Fact]
        public void ClicksWithinRapidClickIntervalAreDropped()
        {
            using (Form form = new Form())
            {
                GlassButton button = new GlassButton();
                form.Controls.Add(button);
                form.Show();
                int clicks = 0;
                button.Click += (s, e) => clicks++;

                // With an interval of 60000, the second PerformClick straight after the first is
                // dropped. With 0, the third gets through, so clicks reaches 2.
                button.RapidClickInterval = 60000;
                button.PerformClick();
                button.PerformClick();
                Assert.Equal(1, clicks);

                button.RapidClickInterval = 0;
                button.PerformClick();
                Assert.Equal(2, clicks);
            }
        }

        [Fact]
        public void DisabledButtonDrawsGreyAndStateFollowsEnabled()
        {
            GlassButton button = new GlassButton();
            button.Size = new Size(80, 26);
            button.Colour = GlassButton.ColourScheme.Green;

            // Setting State to Disabled also clears Enabled.
            button.State = GlassButton.ButtonState.Disabled;
            Assert.False(button.Enabled);

            // No pixel comes within 20 of the green face colour while disabled; once enabled, at
            // least one comes within the wider tolerance of 40.
            using (Bitmap bmp = Draw(button))
                Assert.Equal(0, CountNear(bmp, Color.FromArgb(90, 170, 60), 20));

            button.State = GlassButton.ButtonState.Enabled;
            using (Bitmap bmp = Draw(button))
                Assert.True(CountNear(bmp, Color.FromArgb(90, 170, 60), 40) > 0);
        }

        [Fact]
        public void HoverButtonDrawsTheShapeSetAfterConstruction()
        {
            HoverButton button = new HoverButton();
            button.Size = new Size(80, 26);
            button.OuterBorderColor = Color.Red;
            // Shape is set after construction and after the border colour. The bound 2 * 80 = 160
            // red pixels, at tolerance 100, means at least the long top and bottom edges must be
            // drawn.
            button.Shape = GlassDraw.ButtonShape.Rectangle;

            // The rectangle's red outline runs along all four sides.
            using (Bitmap bmp = Draw(button))
                Assert.True(CountNear(bmp, Color.Red, 100) > 2 * 80);
        }
    }

    public class AlaCheckBoxTests
    {
        /// <summary>
        /// Exposes the protected OnClick so a click can be raised without a window or mouse input.
        /// </summary>
        private class ClickableCheckBox : alaCheckBox
        {
            public void ClickBox()
            {
                this.OnClick(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Scans inside BoxRectangle, skipping two pixels at the left and top and one at the right
        /// and bottom so the border is not counted. For a box 13 wide at x 0, x runs from 2 to 11.
        /// A pixel counts as dark when GetBrightness, from 0 to 1, is below 0.4.
        /// </summary>
        private static int DarkPixelsInBox(alaCheckBox box)
        {
            using (Bitmap bmp = new Bitmap(box.Width, box.Height))
            {
                box.DrawToBitmap(bmp, new Rectangle(0, 0, box.Width, box.Height));
                Rectangle r = box.BoxRectangle;
                int n = 0;
                for (int x = r.Left + 2; x < r.Right - 1; x++)
                    for (int y = r.Top + 2; y < r.Bottom - 1; y++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.4f)
                            n++;
                return n;
            }
        }

        [Fact]
        public void ClickTogglesCheckedRaisesCheckedChangedAndDrawsTheMark()
        {
            ClickableCheckBox box = new ClickableCheckBox();
            box.Text = "Don't show this message again";
            box.Size = new Size(200, 20);
            box.BackColor = Color.White;
            int changes = 0;
            box.CheckedChanged += (s, e) => changes++;

            // The baseline is taken before the click, so the check mark must add more than 5 dark
            // pixels to whatever the empty box already has.
            int emptyDark = DarkPixelsInBox(box);
            box.ClickBox();

            Assert.True(box.Checked);
            Assert.Equal(1, changes);
            Assert.True(DarkPixelsInBox(box) > emptyDark + 5);
        }

        [Fact]
        public void IndeterminateDrawsFilledBoxAndBoxMovesRightToLeft()
        {
            ClickableCheckBox box = new ClickableCheckBox();
            box.Size = new Size(120, 20);
            box.BackColor = Color.White;
            // Indeterminate needs HasThreeState; the filled box must give at least 40 dark pixels.
            box.HasThreeState = true;
            box.CheckState = CheckState.Indeterminate;
            Assert.True(DarkPixelsInBox(box) >= 40);

            Assert.Equal(0, box.BoxRectangle.Left);
            // With RightToLeft the box moves to the right edge: Left = Width - box width - 1,
            // which is 106 for this 120-wide control if the box is 13 wide. The fill must still be
            // drawn there.
            box.RightToLeft = RightToLeft.Yes;
            Assert.Equal(box.Width - box.BoxRectangle.Width - 1, box.BoxRectangle.Left);
            Assert.True(DarkPixelsInBox(box) >= 40);
        }
    }
}
