// PageRenderer: draws a page's fields (their box and value) on any Graphics, for the screen
// (ReportEngineControl) and for printing (PrintEngine).
using System;
using System.Drawing;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering
{
    internal static class PageRenderer
    {
        /// <summary>
        /// Bounds of a command in graphics units from a_Origin: a graphic command's own position
        /// and size (points, as its form file gives them), else its page bounds (inches).
        /// </summary>
        public static RectangleF GetBounds(BaseCommand a_Command, PointF a_Origin, float a_fUnitsPerInch)
        {
            BaseGraphicCommand graphic = a_Command as BaseGraphicCommand;
            if (graphic != null && graphic.HasX && graphic.HasY)
            {
                float fUnitsPerPoint = a_fUnitsPerInch / 72f;
                return new RectangleF(
                    a_Origin.X + (float)(graphic.X * fUnitsPerPoint),
                    a_Origin.Y + (float)(graphic.Y * fUnitsPerPoint),
                    (float)(graphic.Width * fUnitsPerPoint),
                    (float)(graphic.Height * fUnitsPerPoint));
            }
            return RectangleF.FromLTRB(
                a_Origin.X + (float)(a_Command.CommandPageX1 * a_fUnitsPerInch),
                a_Origin.Y + (float)(a_Command.CommandPageY1 * a_fUnitsPerInch),
                a_Origin.X + (float)(a_Command.CommandPageX2 * a_fUnitsPerInch),
                a_Origin.Y + (float)(a_Command.CommandPageY2 * a_fUnitsPerInch));
        }

        /// <summary>
        /// Draws every field of a_Page with its value; a_fUnitsPerInch converts page inches to the
        /// graphics' units. a_Highlight (may be null) is drawn as the field being edited.
        /// </summary>
        public static void DrawPage(Graphics a_Graphics, PageCommand a_Page, float a_fUnitsPerInch, bool a_bFieldBorders, BaseFieldCommand a_Highlight)
        {
            DrawPage(a_Graphics, a_Page, PointF.Empty, a_fUnitsPerInch, a_bFieldBorders, a_Highlight);
        }

        public static void DrawPage(Graphics a_Graphics, PageCommand a_Page, PointF a_Origin, float a_fUnitsPerInch, bool a_bFieldBorders, BaseFieldCommand a_Highlight)
        {
            // Field text is 8 points: 8/72 of an inch in the graphics' units.
            float fFontSize = 8f / 72f * a_fUnitsPerInch;
            using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(fFontSize, 0.1f), GraphicsUnit.World))
            using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.None })
            {
                foreach (object o in a_Page.GetFields())
                {
                    BaseFieldCommand field = o as BaseFieldCommand;
                    if (field == null)
                        continue;
                    RectangleF bounds = GetBounds(field, a_Origin, a_fUnitsPerInch);
                    if (field == a_Highlight)
                        a_Graphics.FillRectangle(Brushes.LightYellow, bounds);
                    if (a_bFieldBorders || field == a_Highlight)
                        a_Graphics.DrawRectangle(field == a_Highlight ? Pens.Blue : Pens.LightGray, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                    a_Graphics.DrawString(field.GetFieldDataValueAsString(false), font, Brushes.Black, bounds, format);
                }
            }
        }
    }
}
