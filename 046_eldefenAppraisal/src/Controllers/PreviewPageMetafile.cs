/*
 * Builds an EMF as a list of byte records in memory, then writes it in one pass. Pens and brushes
 * take the next handle number and are selected at once, so each later polygon is drawn with the
 * last ones made. The page frame is filled first, then a second brush is selected for all field
 * boxes. The header comes last in the code because it needs the body's length and the record and
 * handle counts, but it is written to the file first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ReportLibrary.Engines.Reporting.Commands;

namespace eldefen.Appraisal.Controllers
{
    /// <summary>
    /// Writes a report page as an enhanced metafile (EMF) of the page's frame and its fields' boxes, at 96 units per
    /// inch, from the records the preview's metafile player plays back (pen, brush, polygon, move-to/line-to).
    /// </summary>
    internal static class PreviewPageMetafile
    {
        private const int UnitsPerInch = 96;

        public static void Write(PageCommand page, string strPath)
        {
            int nWidth = (int)Math.Round(page.Width * UnitsPerInch);
            int nHeight = (int)Math.Round(page.Height * UnitsPerInch);
            List<byte[]> records = new List<byte[]>();
            int nHandles = 0;

            Action<int, byte[]> record = (type, data) =>
            {
                // Each record is its type, then its total size including this 8-byte prefix, then
                // the data; 12 data bytes make a 20-byte record.
                byte[] rec = new byte[8 + data.Length];
                BitConverter.GetBytes(type).CopyTo(rec, 0);
                BitConverter.GetBytes(rec.Length).CopyTo(rec, 4);
                data.CopyTo(rec, 8);
                records.Add(rec);
            };
            // An object is selected right after it is made.
            Action<int, byte[]> use = (type, data) =>
            {
                // The first object made gets handle 1; none are freed, so the handle numbers only
                // grow.
                nHandles++;
                record(type, Concat(BitConverter.GetBytes(nHandles), data));
                record(37, BitConverter.GetBytes(nHandles)); // EMR_SELECTOBJECT
            };
            Action<int> pen = width => use(38, Ints(0, width, 0, 0));                                      // EMR_CREATEPEN
            Action<int> brush = rgb => use(39, Ints(0, rgb, 0));                                             // EMR_CREATEBRUSHINDIRECT
            Action<int, int, int, int> rect = (l, t, r, b) => record(86, Concat(Ints(l, t, r, b, 4),          // EMR_POLYGON16
                Shorts(l, t, r, t, r, b, l, b)));

            pen(1);
            brush(0xFFFFFF);
            rect(0, 0, nWidth, nHeight);
            brush(0xF8F0E0);
            foreach (BaseFieldCommand field in page.GetFields().OfType<BaseFieldCommand>())
            {
                // A field's own position and size are in points (as its form file gives them), else its page bounds in inches.
                BaseGraphicCommand graphic = field as BaseGraphicCommand;
                if (graphic != null && graphic.HasX && graphic.HasY)
                {
                    // A point is 1/72 inch, so a field at X = 72 points with width 144 runs from
                    // 96 to 288 units.
                    double dUnitsPerPoint = UnitsPerInch / 72.0;
                    rect((int)(graphic.X * dUnitsPerPoint), (int)(graphic.Y * dUnitsPerPoint),
                         (int)((graphic.X + graphic.Width) * dUnitsPerPoint), (int)((graphic.Y + graphic.Height) * dUnitsPerPoint));
                }
                else
                {
                    rect((int)(field.CommandPageX1 * UnitsPerInch), (int)(field.CommandPageY1 * UnitsPerInch),
                         (int)(field.CommandPageX2 * UnitsPerInch), (int)(field.CommandPageY2 * UnitsPerInch));
                }
            }
            record(14, Ints(0, 16, 20)); // EMR_EOF

            byte[] body = records.SelectMany(r => r).ToArray();
            // Bounds are inclusive, hence the minus one; the frame is in hundredths of a
            // millimetre, so a page 816 units wide gives 815 * 2540 / 96 = 21563 after integer
            // division. The handle count adds one for slot 0, which no object here takes.
            byte[] header = Concat(Ints(0, 0, nWidth - 1, nHeight - 1), Ints(0, 0, (nWidth - 1) * 2540 / UnitsPerInch, (nHeight - 1) * 2540 / UnitsPerInch),
                Ints(0x464D4520, 0x10000, 88 + body.Length, records.Count + 1), Shorts(nHandles + 1, 0), Ints(0, 0, 0, 960, 960, 254, 254));
            using (FileStream stream = new FileStream(strPath, FileMode.Create, FileAccess.Write))
            {
                // The header record's 88 bytes are this 8-byte prefix plus the 80 bytes built
                // above; the file size and record count in the header already include them.
                byte[] first = Concat(Ints(1, 88), header);
                stream.Write(first, 0, first.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        private static byte[] Ints(params int[] values)
        {
            return values.SelectMany(BitConverter.GetBytes).ToArray();
        }

        private static byte[] Shorts(params int[] values)
        {
            return values.SelectMany(v => BitConverter.GetBytes((short)v)).ToArray();
        }

        private static byte[] Concat(params byte[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }
    }
}
