using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Appraisal.BusinessUI.Controls;
using eldefen.Appraisal.BusinessUI.Preview;
using eldefen.Appraisal.Report;
using eldefen.Common.Imaging;
using eldefen.Common.PDFLib;
using eldefen.Common.Script;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;

namespace eldefen.Examples.Host
{
    /// <summary>
    /// Does the host program's part for one job: creates the parts' own classes on the input
    /// given, shows them or prints their result, and ends.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: eldefen.Examples.Host.exe <job> <input…>\njobs: formsgrid <form.xml>…, preview <toc.xml> <photos folder> [scale] [Vertical|Horizontal], form <form.xml>, form-pdf <form.xml> <out.pdf>, optimize <image> <out.jpg> [Small|Medium|Large] [Low|Medium|High], pdf <text file> <out.pdf>, script <file.cs> <class> <method> [string arguments…], open-report <report.zip> <forms folder>");
                return 2;
            }
            switch (args[0])
            {
                // 001: the forms grid on the pages of the forms given; on closing, the page order.
                case "formsgrid":
                {
                    ReportEngine engine = LoadForms(args.Skip(1));
                    FormsGrid.CAN_SPLIT = true;
                    FormsGrid grid = new FormsGrid(FormsGrid.FormsGridMode.CONTENTS) { Dock = DockStyle.Fill };
                    grid.OnPageMoved += (from, to) => Console.WriteLine("moved: " + from.AutoName + " to the place of " + to.AutoName);
                    grid.LoadGrid(engine.DisplayPages, FormsGrid.FormsGridMode.CONTENTS);
                    Show("Forms in report", grid, 320, 360);
                    List<PageCommand> pages = new List<PageCommand>();
                    grid.GetDisplayPages(pages);
                    pages.ForEach(p => Console.WriteLine(p.PageNumber + ": " + p.AutoName + (p.ShowInTOC ? " (in TOC)" : "")));
                    return 0;
                }
                // 001: the report preview of a table of contents, its display pages in its layout.
                case "preview":
                {
                    double scale = args.Length > 3 ? double.Parse(args[3], System.Globalization.CultureInfo.InvariantCulture) : 0.5;
                    LayoutModes layout = args.Length > 4 ? (LayoutModes)Enum.Parse(typeof(LayoutModes), args[4]) : LayoutModes.Vertical;
                    PreviewReport report = new PreviewReport(args[1], args.Length > 2 ? args[2] : null, scale, layout);
                    report.LoadPreview();
                    foreach (PreviewForm form in report.Forms.Values)
                        Console.WriteLine("form " + form.FormName + " (" + form.Title + "): " + form.Pages.Count + " page(s), shown: " + form.Visible);
                    FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.DimGray, WrapContents = false,
                        FlowDirection = layout == LayoutModes.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight };
                    foreach (PreviewPage page in report.DisplayPages)
                    {
                        Console.WriteLine("page " + page + ": " + page.PageWidthInInches + " x " + page.PageHeightInInches + " in" +
                            string.Concat(page.Images.Select(i => ", photo " + i.Filename + (i.Image == null ? " (missing)" : " " + i.Image.Width + "x" + i.Image.Height + " px") + " at " + i.X + "," + i.Y + " in")));
                        Image header = layout == LayoutModes.Vertical ? page.HeaderBitmap : page.HeaderBitmapVertical;
                        panel.Controls.Add(new PictureBox { Image = header, Margin = new Padding(4, 4, 0, 0),
                            Size = layout == LayoutModes.Vertical ? new Size((int)(page.CurrentWidthInPixels * scale), header.Height) : new Size(header.Width, (int)(page.CurrentHeightInPixels * scale)) });
                        panel.Controls.Add(new PictureBox { Image = page.PageImage, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White, Margin = new Padding(4, 0, 4, 4),
                            Size = new Size((int)(page.PageWidthInPixels * scale), (int)(page.PageHeightInPixels * scale)) });
                    }
                    Show("Preview", panel, 480, 640);
                    report.Dispose();
                    return 0;
                }
                // 046: a report file opened by alaReport, its forms in the report engine control; saved on closing.
                case "open-report":
                {
                    using (alaReport report = new alaReport(Path.GetFullPath(args[2])))
                    {
                        if (!report.Open(Path.GetFullPath(args[1])))
                        {
                            Console.Error.WriteLine("could not open " + args[1]);
                            return 1;
                        }
                        foreach (string form in report.FormList.Keys)
                            Console.WriteLine("form " + form + ": " + string.Join(", ", report.Data.Forms.Find(f => f.FormCode == form).Fields.Select(f => f.Name + "=" + report.GetFieldByNameValue(f.Name))));
                        report.EditorControl.Dock = DockStyle.Fill;
                        Show(report.FileDisplayName, report.EditorControl, 700, 800);
                        report.Save(alaReport.SaveOptions.None);
                        Console.WriteLine("saved " + report.FilePath);
                    }
                    return 0;
                }
                // 007: a form file in the report engine control.
                case "form":
                {
                    ReportEngine engine = LoadForms(args.Skip(1));
                    ReportEngineControl control = new ReportEngineControl { Dock = DockStyle.Fill, ReportEngine = engine };
                    control.SetPages(engine.DisplayPages);
                    Show(Path.GetFileName(args[1]), control, 700, 800);
                    return 0;
                }
                // 007: a form file printed to PDF by the print engine.
                case "form-pdf":
                {
                    ReportEngine engine = LoadForms(new[] { args[1] });
                    PrintEngine printer = new PrintEngine(engine, 1.0, false, false, new PrinterMargin(0.25, 0.25, 0.25, 0.25));
                    List<PagePrintData> pages = engine.DisplayPages.Select(p => new PagePrintData(p, PrintEngine.PrinterTypes.PDF, false, false)).ToList();
                    PDFPrintSettings settings = new PDFPrintSettings { PDFFile = Path.GetFullPath(args[2]), Library = PDFPrintSettings.PDFLibrary.wPDFControl, ReferencePrinter = "Reference Printer" };
                    var printers = new Dictionary<PrintEngine.PrinterTypes, System.Drawing.Printing.PrinterSettings> { { PrintEngine.PrinterTypes.PDF, new System.Drawing.Printing.PrinterSettings() } };
                    bool ok = printer.Print(Path.GetFileName(args[1]), pages, printers, settings, false);
                    Console.WriteLine((ok ? "printed " : "not printed ") + pages.Count + " page(s) to " + args[2]);
                    return ok ? 0 : 1;
                }
                // 012: an image optimised for the web.
                case "optimize":
                {
                    AutoOptimizeImage optimizer = new AutoOptimizeImage();
                    if (args.Length > 3) optimizer.AutoOptimizeImageSize = (AutoOptimizeImage.AutoOptimizeSize)Enum.Parse(typeof(AutoOptimizeImage.AutoOptimizeSize), args[3]);
                    if (args.Length > 4) optimizer.AutoOptimizeImageDetail = (AutoOptimizeImage.AutoOptimizeDetail)Enum.Parse(typeof(AutoOptimizeImage.AutoOptimizeDetail), args[4]);
                    bool ok = optimizer.AutoOptimize(args[1], args[2]);
                    using (Image before = Image.FromFile(args[1]))
                    using (Image after = ok ? Image.FromFile(args[2]) : null)
                        Console.WriteLine(args[1] + ": " + before.Width + "x" + before.Height + ", " + new FileInfo(args[1]).Length + " bytes -> " +
                            (ok ? args[2] + ": " + after.Width + "x" + after.Height + ", " + new FileInfo(args[2]).Length + " bytes" : "not optimised"));
                    return ok ? 0 : 1;
                }
                // 015: a PDF of one page with the lines of a text file.
                case "pdf":
                {
                    using (PDFWriter writer = new PDFWriter(PDFLibrary.wPDFControl) { ReferencePrinterName = "" })
                    using (Font font = new Font(FontFamily.GenericSansSerif, 12))
                    {
                        bool ok = writer.BeginDoc(Path.GetFullPath(args[2])) && writer.StartPage(612, 792, false);
                        string[] lines = File.ReadAllLines(args[1]);
                        for (int i = 0; ok && i < lines.Length; i++)
                            writer.Canvas.DrawString(lines[i], font, Brushes.Black, 72, 72 + i * 20);
                        ok = ok && writer.EndPage() && writer.EndDoc();
                        Console.WriteLine((ok ? "wrote " : "could not write ") + args[2] + " (" + lines.Length + " lines)");
                        return ok ? 0 : 1;
                    }
                }
                // 019: a C# script compiled and one of its methods run.
                case "script":
                {
                    Scriptor scriptor = new Scriptor { SourceFiles = new[] { args[1] }, References = new[] { "System.dll", "System.Xml.dll" } };
                    if (!scriptor.LoadAndCompile())
                    {
                        foreach (System.CodeDom.Compiler.CompilerError error in scriptor.Errors)
                            Console.WriteLine(error);
                        return 1;
                    }
                    Console.WriteLine(scriptor.ExecuteMethod(args[2], args[3], args.Skip(4).ToArray<object>()));
                    return 0;
                }
            }
            Console.Error.WriteLine("unknown job " + args[0]);
            return 2;
        }

        static ReportEngine LoadForms(IEnumerable<string> files)
        {
            ReportEngine engine = new ReportEngine();
            foreach (string file in files)
            {
                string name = Path.GetFileNameWithoutExtension(file);
                if (!engine.LoadForm(Path.GetFullPath(file), name, name, "1"))
                    Console.Error.WriteLine("could not load " + file);
            }
            return engine;
        }

        static void Show(string title, Control content, int width, int height)
        {
            Application.EnableVisualStyles();
            // Shown modal, so closing it keeps the content for the job's result. Escape ends the job (also
            // where no window manager gives the window a close box).
            Form form = new Form { Text = title, Width = width, Height = height, StartPosition = FormStartPosition.CenterScreen, KeyPreview = true };
            form.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Escape) form.Close(); };
            form.Controls.Add(content);
            form.ShowDialog();
        }
    }
}
