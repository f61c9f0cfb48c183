/*
 * A command-line host that runs one job per call: Main reads the job name from args[0] and its
 * inputs from the later arguments, builds the library classes the job needs, then shows them in a
 * modal window or prints their results to the console. The exit code is 0 on success, 1 when a job
 * refuses or fails, 2 for usage errors or an unknown job, and for the sketch job it is the
 * converter's own result. Many report jobs follow the same order: open a package with alaReport
 * and a forms folder, act on it, save, then print the fields read back from the package. The
 * extern alias lets one referenced assembly's namespace be named through corelib:: beside another
 * that shares its names.
 */
extern alias corelib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Appraisal.BusinessUI.Controls;
using eldefen.Appraisal.BusinessUI.Preview;
using eldefen.Appraisal.Contacts;
using eldefen.Appraisal.Legacy;
using eldefen.Appraisal.Legacy.Containers;
using eldefen.Appraisal.Legacy.Converters;
using eldefen.Appraisal.Library;
using eldefen.Appraisal.Library.Controls;
using eldefen.Appraisal.MobileSync;
using eldefen.Appraisal.XmlData;
using eldefen.Appraisal.XmlData.TOTAL;
using eldefen.Common.Library;
using eldefen.MapWiz.Geocoding;
using eldefen.WinTOTAL.Controls;
using WT = eldefen.XSitesDesktop.WinTOTAL.WinTOTAL;
using eldefen.Appraisal.Report;
using eldefen.Common.Imaging;
using eldefen.Common.PDFLib;
using eldefen.Common.PluginLib;
using eldefen.Common.Script;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using eldefen.Appraisal.Controllers;
using eldefen.Appraisal.Models;
using eldefen.MapWiz;
using corelib::eldefen.Mercury.DeliveryPlugin.CoreLibrary;
using global::Mercury.DeliveryPlugin.Common;
using global::Mercury.DeliveryPlugin.Common.Configuration;

// MapWizData reads the program's product name (039); GenerateAssemblyInfo=false leaves the host without one.
[assembly: System.Reflection.AssemblyProduct("eldefen Examples Host")]

namespace eldefen.Examples.Host
{
    /// <summary>
    /// Does the host program's part for one job: creates the parts' own classes on the input
    /// given, shows them or prints their result, and ends.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// WinForms controls and dialogs, used by many jobs, need a single-threaded apartment on
        /// the main thread.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // At least two arguments are needed, except for "filenumber" and "xsom-authorize",
            // which take no input. "filenumber" alone passes, "report" alone fails, and an empty
            // command line fails because args.Length == 0 short-circuits before args[0] is read.
            // This check only makes sure args[1] exists; a job that reads args[2] or later relies
            // on the caller to supply it.
            if (args.Length < 2 && (args.Length == 0 || (args[0] != "filenumber" && args[0] != "xsom-authorize")))
            {
                Console.Error.WriteLine("usage: eldefen.Examples.Host.exe <job> <input…>\njobs: formsgrid <form.xml>…, preview <toc.xml> <photos folder> [scale] [Vertical|Horizontal], form <form.xml>, form-pdf <form.xml> <out.pdf>, optimize <image> <out.jpg> [Small|Medium|Large] [Low|Medium|High], pdf <text file> <out.pdf>, script <file.cs> <class> <method> [string arguments…], " +
                    "contact company|person|open <name>, identity <SureID user> <password>, legacy <archive or folder>, sketch to-iphone|to-android|from-iphone|from-android <in.xml> <out.xml>, history <History.xml>, filenumber, mobilesync <sync folder> <report folder> <code> <customer number>, " +
                    "folders <reports folder>, font <family>, wintotal <folder id>, report <package.zip>, transform <package.zip> <Xtf folder> <major form>, geocode <address> <city> <state> <zip>, open-report <report.zip> <forms folder>, " +
                    "powerview <plug-in XML in the host folder> [plug-in name], orders <user> <password> <reference number>, orders-status <user> <password> <reference number> <row> <status id> [message], " +
                    "print-pdf <report.zip> <forms folder> <out.pdf>, xsom-deliver <report.zip> <forms folder>, xsom-authorize, review <report.zip> <forms folder> <rule file>, review-results <results.xml> <out.pdf>, find-replace <report.zip> <forms folder>, save-report-as <report.zip> <forms folder> <work folder>, " +
                    "deliver-smtp <xap> <to> <AvailablePlugins.xml> <process guid>, build-xap <xap> <addendum.pdf>, load-plugins <AvailablePlugins.xml> <code>, complete <user> <password> <reference number> <sequence> <order id>, " +
                    "timeline <report.zip> <forms folder> [field] [value], install-plugin <program folder> <AvailablePlugins.xml> <code>, power-orders <plug-in XML> <user> <password> [poll seconds] [delivery program], " +
                    "annotate <map image> <text> <out.png>, sign <report.zip> <forms folder> <signature image> <signer name>, attachments <report.zip> <forms folder>, mapwiz <wizard INI>, merge <report.zip> <forms folder> <source report.zip>, adjust <report.zip> <forms folder> <sets folder> [save], " +
                    "chatmanager <host:port> <passport id> <password> <remoteuser's password> <folder> <file>");
                // 2 tells the caller the command line was not understood, as does an unknown job
                // name at the end of Main.
                return 2;
            }
            // Every case returns from inside its block, so control only reaches the lines after
            // the switch when no case matches args[0].
            switch (args[0])
            {
                // 001: the forms grid on the pages of the forms given; on closing, the page order.
                case "formsgrid":
                {
                    // Every argument after the job name is a form file; a file that fails to load
                    // is reported and skipped, so the grid shows only the forms that loaded.
                    ReportEngine engine = LoadForms(args.Skip(1));
                    // CAN_SPLIT is static, so it is set before the grid is built and holds for
                    // every FormsGrid in the process.
                    FormsGrid.CAN_SPLIT = true;
                    FormsGrid grid = new FormsGrid(FormsGrid.FormsGridMode.CONTENTS) { Dock = DockStyle.Fill };
                    grid.OnPageMoved += (from, to) => Console.WriteLine("moved: " + from.AutoName + " to the place of " + to.AutoName);
                    grid.LoadGrid(engine.DisplayPages, FormsGrid.FormsGridMode.CONTENTS);
                    // Show blocks until the window is closed, so the page list read next holds
                    // whatever order the user left the pages in.
                    Show("Forms in report", grid, 320, 360);
                    List<PageCommand> pages = new List<PageCommand>();
                    // GetDisplayPages fills the list it is given rather than returning a new one.
                    grid.GetDisplayPages(pages);
                    pages.ForEach(p => Console.WriteLine(p.PageNumber + ": " + p.AutoName + (p.ShowInTOC ? " (in TOC)" : "")));
                    return 0;
                }
                // 001: the report preview of a table of contents, its display pages in its layout.
                case "preview":
                {
                    // The scale is parsed with the invariant culture, so "0.75" reads the same
                    // under any regional setting; without it the preview is drawn at half size.
                    double scale = args.Length > 3 ? double.Parse(args[3], System.Globalization.CultureInfo.InvariantCulture) : 0.5;
                    // Enum.Parse is used without its ignore-case flag, so the layout must be
                    // spelled like an enum member, and any other word throws.
                    LayoutModes layout = args.Length > 4 ? (LayoutModes)Enum.Parse(typeof(LayoutModes), args[4]) : LayoutModes.Vertical;
                    // The photos folder is optional; null is passed when it is left out.
                    PreviewReport report = new PreviewReport(args[1], args.Length > 2 ? args[2] : null, scale, layout);
                    report.LoadPreview();
                    foreach (PreviewForm form in report.Forms.Values)
                        Console.WriteLine("form " + form.FormName + " (" + form.Title + "): " + form.Pages.Count + " page(s), shown: " + form.Visible);
                    FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.DimGray, WrapContents = false,
                        FlowDirection = layout == LayoutModes.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight };
                    foreach (PreviewPage page in report.DisplayPages)
                    {
                        // Each page's size in inches is printed with each photo placed on it; a
                        // photo whose image did not load shows as missing rather than with its
                        // pixel size.
                        Console.WriteLine("page " + page + ": " + page.PageWidthInInches + " x " + page.PageHeightInInches + " in" +
                            string.Concat(page.Images.Select(i => ", photo " + i.Filename + (i.Image == null ? " (missing)" : " " + i.Image.Width + "x" + i.Image.Height + " px") + " at " + i.X + "," + i.Y + " in")));
                        // The vertical layout uses HeaderBitmap and the horizontal one uses
                        // HeaderBitmapVertical, so each page's header runs along the direction the
                        // panel flows.
                        Image header = layout == LayoutModes.Vertical ? page.HeaderBitmap : page.HeaderBitmapVertical;
                        // In the vertical layout the header is as wide as the scaled page (an 850
                        // px page at scale 0.5 gives 425 px) and keeps its own height; in the
                        // horizontal layout it keeps its width and is as tall as the scaled page.
                        panel.Controls.Add(new PictureBox { Image = header, Margin = new Padding(4, 4, 0, 0),
                            Size = layout == LayoutModes.Vertical ? new Size((int)(page.CurrentWidthInPixels * scale), header.Height) : new Size(header.Width, (int)(page.CurrentHeightInPixels * scale)) });
                        // Zoom fits the page image into a box of the scaled page size while
                        // keeping its aspect ratio.
                        panel.Controls.Add(new PictureBox { Image = page.PageImage, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White, Margin = new Padding(4, 0, 4, 4),
                            Size = new Size((int)(page.PageWidthInPixels * scale), (int)(page.PageHeightInPixels * scale)) });
                    }
                    Show("Preview", panel, 480, 640);
                    // The report is disposed only after the window closes, because the picture
                    // boxes show its images until then.
                    report.Dispose();
                    return 0;
                }
                // 046: a report file opened by alaReport, its forms in the report engine control; saved on closing.
                case "open-report":
                {
                    // The using block disposes the report even on the early return, which waits
                    // for any save still running and then removes the package's working folder.
                    using (alaReport report = new alaReport(Path.GetFullPath(args[2])))
                    {
                        // The one-argument Open is not read-only and raises OnOpenReportStatus,
                        // although this job attaches no handler to it.
                        if (!report.Open(Path.GetFullPath(args[1])))
                        {
                            Console.Error.WriteLine("could not open " + args[1]);
                            return 1;
                        }
                        // FormList's keys come from the package's own form codes, so Find with ==
                        // finds each one; an ORDER form that was skipped for having no form file
                        // is in Data.Forms but not in FormList, so it is not printed.
                        foreach (string form in report.FormList.Keys)
                            Console.WriteLine("form " + form + ": " + string.Join(", ", report.Data.Forms.Find(f => f.FormCode == form).Fields.Select(f => f.Name + "=" + f.Text)));
                        // EditorControl is created on first use and bound to the engine's display
                        // pages, so docking it here creates it.
                        report.EditorControl.Dock = DockStyle.Fill;
                        Show(report.FileDisplayName, report.EditorControl, 700, 800);
                        // Saving after the window closes writes the edited field values back into
                        // the package; Save waits up to five minutes and rethrows the exception of
                        // a failed save.
                        report.Save(alaReport.SaveOptions.None);
                        Console.WriteLine("saved " + report.FilePath);
                    }
                    return 0;
                }
                // 007: a form file in the report engine control.
                case "form":
                {
                    // Every argument after the job name is loaded, but the window title comes from
                    // the first file only.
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
                    // One PagePrintData is made for each display page, all of the PDF printer
                    // type.
                    List<PagePrintData> pages = engine.DisplayPages.Select(p => new PagePrintData(p, PrintEngine.PrinterTypes.PDF, false, false)).ToList();
                    PDFPrintSettings settings = new PDFPrintSettings { PDFFile = Path.GetFullPath(args[2]), Library = PDFPrintSettings.PDFLibrary.wPDFControl, ReferencePrinter = "Reference Printer" };
                    // Only the PDF printer type is mapped, to a default PrinterSettings.
                    var printers = new Dictionary<PrintEngine.PrinterTypes, System.Drawing.Printing.PrinterSettings> { { PrintEngine.PrinterTypes.PDF, new System.Drawing.Printing.PrinterSettings() } };
                    bool ok = printer.Print(Path.GetFileName(args[1]), pages, printers, settings, false);
                    Console.WriteLine((ok ? "printed " : "not printed ") + pages.Count + " page(s) to " + args[2]);
                    // The exit code follows Print's result; the page count is printed either way.
                    return ok ? 0 : 1;
                }
                // 012: an image optimised for the web.
                case "optimize":
                {
                    AutoOptimizeImage optimizer = new AutoOptimizeImage();
                    // Size and detail are set only when given; otherwise the optimiser keeps its
                    // own defaults.
                    if (args.Length > 3) optimizer.AutoOptimizeImageSize = (AutoOptimizeImage.AutoOptimizeSize)Enum.Parse(typeof(AutoOptimizeImage.AutoOptimizeSize), args[3]);
                    if (args.Length > 4) optimizer.AutoOptimizeImageDetail = (AutoOptimizeImage.AutoOptimizeDetail)Enum.Parse(typeof(AutoOptimizeImage.AutoOptimizeDetail), args[4]);
                    bool ok = optimizer.AutoOptimize(args[1], args[2]);
                    // The result image is opened only when the optimisation succeeded. A using
                    // statement whose resource is null skips disposal, so the failure path does
                    // not throw there.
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
                        // && short-circuits, so StartPage is not called when BeginDoc fails, and
                        // ok then stays false for the rest of the job.
                        bool ok = writer.BeginDoc(Path.GetFullPath(args[2])) && writer.StartPage(612, 792, false);
                        string[] lines = File.ReadAllLines(args[1]);
                        // Each line is drawn 20 units below the previous one from a start of
                        // 72,72: the third line (i = 2) goes at y = 112. The loop stops drawing
                        // once ok is false.
                        for (int i = 0; ok && i < lines.Length; i++)
                            writer.Canvas.DrawString(lines[i], font, Brushes.Black, 72, 72 + i * 20);
                        // EndPage and EndDoc run only while ok is still true; the line count in
                        // the message comes from the file whether or not anything was written.
                        ok = ok && writer.EndPage() && writer.EndDoc();
                        Console.WriteLine((ok ? "wrote " : "could not write ") + args[2] + " (" + lines.Length + " lines)");
                        return ok ? 0 : 1;
                    }
                }
                // 019: a C# script compiled and one of its methods run.
                case "script":
                {
                    // The script is compiled against the two references listed here.
                    Scriptor scriptor = new Scriptor { SourceFiles = new[] { args[1] }, References = new[] { "System.dll", "System.Xml.dll" } };
                    // On a failed compile, each compiler error is printed and the job ends with 1
                    // without running anything.
                    if (!scriptor.LoadAndCompile())
                    {
                        foreach (System.CodeDom.Compiler.CompilerError error in scriptor.Errors)
                            Console.WriteLine(error);
                        return 1;
                    }
                    // The arguments after the method name are passed as strings, boxed by
                    // ToArray<object>, so the method must take string parameters in that number.
                    // Its return value is printed, and a null result prints an empty line.
                    Console.WriteLine(scriptor.ExecuteMethod(args[2], args[3], args.Skip(4).ToArray<object>()));
                    return 0;
                }
                // 002: the contact editor adding a company or a person to the contacts file, or ("open <name>") editing one kept there.
                case "contact":
                {
                    SettingsManager settings = new SettingsManager(ProductInfo.Applications.WinTOTAL);
                    ContactManager kept = new ContactManager(settings);
                    // With "open", the first row of the contacts table whose Name equals args[2]
                    // exactly gives the Guid to load. FirstOrDefault yields Guid.Empty when no row
                    // matches, and the next line treats a null contact as not found.
                    Contact open = args[1] != "open" ? null : kept.GetContact(kept.ContactDataSet.Tables[0].Rows.Cast<System.Data.DataRow>().Where(r => (string)r["Name"] == args[2]).Select(r => (Guid)r["Guid"]).FirstOrDefault());
                    if (args[1] == "open" && open == null) { Console.Error.WriteLine("no contact " + args[2] + " in Contacts.xml"); return 1; }
                    // The contact edited is the one opened, a new Contact for "person", or null
                    // for "company" and any other word; the two flags that follow tell the form
                    // whether a contact was opened.
                    frmContacts form = new frmContacts(open ?? (args[1] == "person" ? new Contact() : null), open, open != null, open == null, settings);
                    Application.EnableVisualStyles();
                    Console.WriteLine(form.ShowDialog() + ": " + (form.Contact == null ? "" : form.Contact.ContactName));
                    // A fresh ContactManager reads the contacts again, so the listing reflects
                    // what the dialog left in the contacts file.
                    kept = new ContactManager(settings);
                    foreach (System.Data.DataRow row in kept.ContactDataSet.Tables[0].Rows)
                    {
                        Contact c = kept.GetContact((Guid)row["Guid"]);
                        // Each row's name, first and last name, phone and email are printed,
                        // joined by " | ", followed by the contact's licences and sub-contacts
                        // when it has any.
                        Console.WriteLine("in Contacts.xml: " + string.Join(" | ", new[] { "Name", "First", "Last", "Phone", "Email" }.Select(n => row[n]))
                            + (c.Licenses.Count > 0 ? " | licences: " + string.Join("; ", c.Licenses) : "") + (c.SubContacts.Count > 0 ? " | individuals: " + string.Join(", ", c.SubContacts) : ""));
                    }
                    return 0;
                }
                // 002: the identity check of a new contact against the SureID service.
                case "identity":
                {
                    SettingsManager settings = new SettingsManager(ProductInfo.Applications.WinTOTAL);
                    // The service credentials go into the settings before the form is built,
                    // because the form is given those settings.
                    settings.Settings.SureID.CustomerSettings.UserName = args[1];
                    settings.Settings.SureID.CustomerSettings.Password = args[2];
                    Contact contact = new Contact();
                    frmVerifyIdentity form = new frmVerifyIdentity { Contact = contact, CommonSettings = settings.Settings, SettingsManager = settings };
                    Application.EnableVisualStyles();
                    // The transaction id is read from the Contact passed to the form, which the
                    // check fills in.
                    Console.WriteLine(form.ShowDialog() + ", transaction id: " + contact.RegTxnId);
                    return 0;
                }
                // 003: a legacy report archive or folder converted (read only: nothing is written beside it).
                case "legacy":
                {
                    // The path is given both to LegacyReports and to Converter; a null result
                    // means the input is not a legacy report.
                    LegacyReport report = new LegacyReports(args[1], new SettingsManager(ProductInfo.Applications.WinTOTAL), 10).Converter(args[1], true);
                    if (report == null)
                    {
                        Console.WriteLine(args[1] + " is no legacy report");
                        return 1;
                    }
                    Console.WriteLine("version " + report.Version + ", major form " + report.MajorForm + ", " + report.Forms.Count + " form(s)");
                    // The converted report XML is written to standard output; the WriteLine after
                    // it ends the last line.
                    report.DocTOTALXml.Save(Console.Out);
                    Console.WriteLine();
                    return 0;
                }
                // 003: a sketch converted between the desktop and the iPhone or Android layout.
                case "sketch":
                {
                    SettingsManager settings = new SettingsManager(ProductInfo.Applications.WinTOTAL);
                    // The direction word picks one of four converters, and any other word gives -1
                    // without converting. Only the iPhone converters take the settings.
                    int result = args[1] == "to-iphone" ? iPhoneSketchConverter.ConvertDeskSketchToiPhone(args[2], args[3], settings)
                        : args[1] == "from-iphone" ? iPhoneSketchConverter.ConvertiPhoneSketchDesk(args[2], args[3], settings)
                        : args[1] == "to-android" ? AndroidSketchConverter.ConvertDeskSketchToAndroid(args[2], args[3])
                        : args[1] == "from-android" ? AndroidSketchConverter.ConvertAndroidSketchToDesk(args[2], args[3]) : -1;
                    Console.WriteLine("result " + result + (File.Exists(args[3]) ? ": " + File.ReadAllText(args[3]) : ""));
                    // The converter's result becomes the exit code, so 0 only when it returns 0.
                    return result;
                }
                // 004: a report's history.
                case "history":
                {
                    // Each history item prints its time, message, user and machine name.
                    foreach (HistoryItem item in new ReportHistory(args[1]).History)
                        Console.WriteLine(item.DateAdded.ToString("yyyy-MM-dd HH:mm") + " " + item.Message + " (" + item.WinTOTALUser + " on " + item.LocalMachineName + ")");
                    return 0;
                }
                // 004: the auto file number options; on closing they are saved and the next number handed out.
                case "filenumber":
                {
                    AutoFileNumberControl control = new AutoFileNumberControl(new SettingsManager(ProductInfo.Applications.WinTOTAL)) { Dock = DockStyle.Fill };
                    // The options are edited in the window first; the next number is taken after
                    // it closes.
                    Show("Auto file numbering", control, 460, 320);
                    Console.WriteLine("next file number: " + control.IncrementNumber());
                    // Save runs after IncrementNumber, so the saved options include whatever the
                    // increment changed.
                    control.Save();
                    return 0;
                }
                // 005: a report folder paired with a mobile device through the MobileSync service, then all pairings validated.
                case "mobilesync":
                {
                    MobileSyncManager manager = new MobileSyncManager(ProductInfo.Applications.WinTOTAL, args[1]);
                    // The sync file is created before pairing, so the pairing has a file to record
                    // into.
                    manager.CreateSyncFile();
                    try
                    {
                        // A MobileSyncException from pairing is printed and the job goes on to
                        // validation rather than ending.
                        Console.WriteLine("paired " + args[2] + ": " + manager.PairWithDevice(Path.GetFullPath(args[2]), args[3], args[4]));
                    }
                    catch (MobileSyncException e)
                    {
                        Console.WriteLine(e.Message);
                    }
                    var done = new System.Threading.ManualResetEvent(false);
                    // The handler is attached before the validation starts, so no finish event is
                    // missed. The first finish sets the event, which releases the wait.
                    manager.ValidatePairingFinished += (s, e) => { Console.WriteLine("validated " + e.FolderPath + ": reason code " + e.ReasonCode); done.Set(); };
                    manager.ValidatePairingAllFoldersAsync();
                    // The wait is bounded at ten seconds; the folder states are listed whether or
                    // not validation finished.
                    done.WaitOne(10000);
                    foreach (string folder in manager.GetSyncFolders(true))
                        Console.WriteLine("sync folder " + folder + ": " + manager.GetSyncFolderState(folder.TrimEnd('*')));
                    return 0;
                }
                // 028: the folder tree on a reports folder and the file grid on the folder selected.
                case "folders":
                {
                    Panel split = new Panel { Dock = DockStyle.Fill };
                    FolderTree tree = new FolderTree { Dock = DockStyle.Left, Width = 250, ReportsFolderPrivate = Path.GetFullPath(args[1]), FolderTypesToShow = FMFolderType.Private };
                    alaFileGridView grid = new alaFileGridView { Dock = DockStyle.Fill };
                    alaTreeView view = tree.TreeViewControl;
                    view.SelectedItemBackColor = view.SelectedItemBackColorNonFocused = Color.LightSteelBlue;
                    view.SelectedItemForeColor = view.SelectedItemForeColorNonFocused = Color.Black;
                    view.SelectedItemBorderColor = view.SelectedItemBorderColorNonFocused = Color.SteelBlue;
                    view.BackColor = Color.White;
                    // WinForms docks controls in reverse order of addition, so the tree, added
                    // last, takes the left edge first and the grid added before it fills the rest.
                    split.Controls.Add(grid);
                    split.Controls.Add(tree);
                    // The grid is initialised with its settings before any data source is set.
                    grid.Init(new UserSettings("settings"), new CommonSettings("COMMON"));
                    tree.AfterFolderSelected += (s, e) =>
                    {
                        Console.WriteLine("selected " + e.FolderPath);
                        System.Data.DataTable files = new System.Data.DataTable();
                        files.Columns.Add("FileName");
                        files.Columns.Add("Modified");
                        files.Columns.Add("Size", typeof(int));
                        // The grid gets each file of the selected folder except build.xml, with
                        // its name, its "g"-formatted modification time and its length as an int.
                        foreach (FileInfo file in new DirectoryInfo(e.FolderPath).GetFiles().Where(f => f.Name != "build.xml"))
                            files.Rows.Add(file.Name, file.LastWriteTime.ToString("g"), (int)file.Length);
                        grid.DataSource = files;
                    };
                    // Folders are loaded only once the panel's handle exists, that is once the
                    // window is being shown.
                    split.HandleCreated += (s, e) => tree.LoadFolders();
                    Show("Reports", split, 700, 400);
                    return 0;
                }
                // 028: the font picker on a font; the font chosen.
                case "font":
                {
                    Application.EnableVisualStyles();
                    // The picker starts on a 12-point font of the family given; the font chosen is
                    // read back after the dialog closes.
                    frmFonts picker = new frmFonts { Font = new Font(args[1], 12f) };
                    Console.WriteLine(picker.ShowDialog() + ": " + picker.Font.FontFamily.Name + " " + picker.Font.SizeInPoints + "pt " + picker.Font.Style);
                    return 0;
                }
                // 036: WinTOTAL's folders and reports under a folder id, with the reports' paths.
                case "wintotal":
                {
                    // The folder id must be an integer; anything else throws before the database
                    // is touched.
                    int id = int.Parse(args[1]);
                    List<eldefen.XSitesDesktop.WinTOTAL.WTFolder> folders = WT.GetFolders(id);
                    List<eldefen.XSitesDesktop.WinTOTAL.WTReport> reports = WT.GetReports(id);
                    // A null list is taken to mean the database could not be read; either list may
                    // be null independently.
                    if (folders == null || reports == null)
                        Console.WriteLine("WinTOTAL's database cannot be reached (see eldefen.ini)");
                    folders?.ForEach(f => Console.WriteLine("folder " + f.FolderID + ": " + f.DirName + " (" + f.Descrip + ")"));
                    reports?.ForEach(r => Console.WriteLine("report " + r.ReportID + ": " + WT.GetReportFullPath(r.ReportID) + " (" + r.Descrip + ")"));
                    // Only a missing folder list fails the job; a missing report list still
                    // returns 0.
                    return folders == null ? 1 : 0;
                }
                // 038: the forms, fields and photos of a TOTAL report package.
                case "report":
                {
                    using (TotalXmlData data = new TotalXmlData(args[1]))
                        foreach (TotalXmlData.FormData form in data.Forms)
                        {
                            // Each form prints its code, section code and description, with
                            // "(major)" on the major form, followed by its fields and photos.
                            Console.WriteLine("form " + form.FormCode + " " + form.SecCode + (form.Major ? " (major)" : "") + ": " + form.Description);
                            foreach (TotalXmlData.FieldData field in form.Fields)
                                Console.WriteLine("  " + field.Name + " = " + field.Text);
                            foreach (TotalXmlData.PhotoData photo in form.Photos)
                                Console.WriteLine("  photo " + photo.FileName + " (" + photo.FileType + ")");
                        }
                    return 0;
                }
                // 038: a TOTAL report package transformed to XAP XML by its major form's style sheet.
                case "transform":
                {
                    // The transformation is built on the style sheet folder; the package is opened
                    // only after it.
                    XmlTransformation transformation = new XmlTransformation(Path.GetFullPath(args[2]), null);
                    using (TotalXmlData data = new TotalXmlData(args[1]))
                    {
                        // A package with no XAP style sheet ends with 1 before any conversion.
                        if (!transformation.IsConversionSupported("XAP", data.XMLDocument))
                        {
                            Console.WriteLine("no XAP style sheet for this report");
                            return 1;
                        }
                        // The result is converted with "ToXap" for the major form given and
                        // written as XML to standard output.
                        transformation.ConvertXml("ToXap", "XAP", args[3], data.XMLDocument).Save(Console.Out);
                        Console.WriteLine();
                    }
                    return 0;
                }
                // 039: an address geocoded with its flood data through the geocoding service.
                case "geocode":
                {
                    using (IDCService service = new IDCService())
                    {
                        // The two fixed arguments are passed unchanged to both service calls.
                        PropertyInfo place = service.GeocodeFlood("1001", args[1], args[2], args[3], args[4], 510);
                        Console.WriteLine(args[1] + ", " + args[2] + ": match type " + place.MatchType + ", " + place.Latitude + ", " + place.Longitude + ", county " + place.County + ", flood zone " + place.FloodZone);
                        // A match type of 10 ends the job with 1 before the flood lookup; any
                        // other match goes on to it.
                        if (place.MatchType == 10)
                            return 1;
                        // The flood data is looked up at the latitude and longitude the geocode
                        // returned, not by the address.
                        FloodInfoEx flood = service.GetFloodByLatLonEx("1001", place.Latitude, place.Longitude, 510);
                        Console.WriteLine("flood zone " + flood.FloodZone + ", panel " + flood.FloodPanel + ", special flood hazard area " + flood.FEMASpecialFloodHazardArea + ", census tract " + flood.Census);
                    }
                    return 0;
                }
                // 025/041: a power view loaded through the plug-in controller from a plug-in XML, shown in the shell's window.
                case "powerview":
                {
                    PowerViewShell shell = new PowerViewShell();
                    // The program folder is made to end in exactly one separator: a base directory
                    // ending in '\' is trimmed and the separator added back, so "C:\app\" stays
                    // "C:\app\".
                    string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
                    using (PluginController controller = new PluginController(shell) { ProgramDir = dir, PluginDefinitionDir = dir, PluginXmlFileName = args[1] })
                    {
                        controller.LoadPlugins();
                        // Without a name, the tool name of the first dynamic plug-in listed is
                        // used.
                        string name = args.Length > 2 ? args[2] : controller.GetDynamicPluginList()[0].ToolName;
                        // Every menu the controller reports while activating the plug-in is
                        // printed through this callback.
                        IPlugin plugin = controller.ActivatePlugin(name, menu => Console.WriteLine("menu: " + menu.Path), null);
                        if (plugin == null) { Console.Error.WriteLine("no plug-in " + name + " in " + args[1]); return 1; }
                        foreach (DynamicMenu menu in plugin.GetMenuItems())
                            Console.WriteLine("plug-in menu: " + menu.Path);
                        // The plug-in object is shown directly as the window's content, so it must
                        // be a Control.
                        shell.Show(name, (Control)plugin);
                    }
                    return 0;
                }
                // 024: orders of a reference file number from the Mercury order service; with a status, OrderStatusForm shows while it is set, then they are read back.
                case "orders":
                // Both jobs share this block; "orders-status" also reads a row number, a status id
                // and an optional message.
                case "orders-status":
                {
                    var orders = new global::Mercury.Orders.MercOrders(new global::Mercury.Library.MercUser { UserName = args[1], Password = args[2] });
                    // A search the service refuses throws InvalidOperationException, which ends
                    // the job with 1 before anything is listed.
                    try { orders.SearchByReferenceFileNumber(args[3], 0, false); }
                    catch (InvalidOperationException ex) { Console.Error.WriteLine("refused: " + ex.Message); return 1; }
                    if (args[0] == "orders-status")
                    {
                        // The row number is 1-based: with 3 orders, rows 1 to 3 are accepted and 0
                        // or 4 is refused.
                        int n = int.Parse(args[4]);
                        if (n < 1 || n > orders.Count) { Console.Error.WriteLine("refused: file number " + args[3] + " has " + orders.Count + " order(s), no order " + n); return 1; }
                        global::Mercury.Orders.MercOrder order = orders[n - 1];
                        // OrderStatusForm.Execute runs the SetStatus call while its form shows;
                        // the message is empty when none is given.
                        int result = global::Mercury.DeliveryPlugin.Common.OrderStatusForm.Execute(null, f => orders.SetStatus(order, int.Parse(args[5]), args.Length > 6 ? args[6] : ""),
                            "Order Processing", "Changing the status of order " + order.ProductItemID);
                        Console.WriteLine("status set: " + result);
                        // The search runs again so that the listing below shows the status as the
                        // service now holds it.
                        orders.SearchByReferenceFileNumber(args[3], 0, false);
                    }
                    // Orders are listed with 1-based numbers, the same numbering "orders-status"
                    // takes.
                    for (int i = 0; i < orders.Count; i++)
                        Console.WriteLine((i + 1) + ": " + orders[i].ProductItemID + " " + orders[i].ProductDesc + " | " + orders[i].StatusDesc + " (" + orders[i].StatusTypeID + ") | due " + orders[i].DueDate.ToShortDateString() + " | " + orders[i].Address);
                    return 0;
                }
                // 006: the print dialog on a report, then the report printed to a PDF.
                case "print-pdf":
                {
                    CommonSettings common = new CommonSettings("node");
                    // When the settings have no SETTINGS/WINTOTAL element, an empty one is added
                    // under the root; an existing one is left as it is.
                    if (common.SettingsDoc.SelectSingleNode("SETTINGS/WINTOTAL") == null)
                        common.SettingsDoc.DocumentElement.AppendChild(common.SettingsDoc.CreateElement("WINTOTAL"));
                    // ShowPrintDialog is set before Open, so the print run below shows the print
                    // dialog.
                    using (alaReport report = new alaReport(Path.GetFullPath(args[2])) { ShowPrintDialog = true })
                    {
                        if (!report.Open(Path.GetFullPath(args[1]))) return 1;
                        var manager = new eldefen.Appraisal.Print.PrintManager(report, new UserSettings("HOST", CommonSettings.SettingsRoot), common, false, false);
                        // The report is printed in PDF mode to the path given, without launching a
                        // viewer and with no extra options.
                        manager.SendToPrinter(eldefen.Appraisal.Print.PrintMode.PDF, Path.GetFullPath(args[3]), eldefen.Appraisal.Print.PDFLaunchMode.NoLaunch, eldefen.Appraisal.Print.PDFPrintOptions.None, null);
                        Console.WriteLine(manager.PrintSuccess ? "printed to " + manager.PdfFileName : "not printed");
                        // The exit code follows PrintSuccess; PdfFileName is printed only on
                        // success.
                        return manager.PrintSuccess ? 0 : 1;
                    }
                }
                // 044: the report's delivery plug-in found among Mercury.Desktop's, and the delivery handed to its helper.
                case "xsom-deliver":
                {
                    using (alaReport report = new alaReport(Path.GetFullPath(args[2])))
                    {
                        if (!report.Open(Path.GetFullPath(args[1]))) return 1;
                        var desktop = new eldefen.Appraisal.XSOM.MercuryDesktopInterface();
                        // The plug-in is chosen by matching the report against the list of
                        // available plug-ins; null means none fits and ends the job with 1.
                        eldefen.Appraisal.XSOM.XSOMPluginInfo plugin = desktop.GetPluginFromReport(report, desktop.GetAvailablePlugins());
                        Console.WriteLine("plug-in: " + (plugin == null ? "none" : plugin.Name));
                        if (plugin == null) return 1;
                        // the host's main window: XSOM's kill date message belongs to it
                        eldefen.Common.Collaboration.AppraisalMainForm = new Form { Text = "WinTOTAL" };
                        eldefen.Appraisal.XSOM.XSOMInterface.MercuryReturnCodes ret;
                        // Any exception from the launch is printed and ends the job with 1;
                        // otherwise the return code decides.
                        try { ret = new eldefen.Appraisal.XSOM.XSOMInterface().LaunchDeliveryPlugin(plugin, IntPtr.Zero, report, null, null); }
                        catch (Exception ex) { Console.Error.WriteLine("delivery not done: " + ex.Message); return 1; }
                        Console.WriteLine("delivery: " + ret);
                        // Only the Success return code gives exit 0.
                        return ret == eldefen.Appraisal.XSOM.XSOMInterface.MercuryReturnCodes.Success ? 0 : 1;
                    }
                }
                // 044: the WAF licence dialog.
                case "xsom-authorize":
                {
                    var form = new eldefen.Appraisal.XSOM.AuthorizeUser();
                    // The dialog's result is printed with the licence folder, or a placeholder
                    // when WAFFileLocation is null.
                    Console.WriteLine(form.ShowDialog() + " " + (form.WAFFileLocation ?? "(no licence folder)"));
                    return 0;
                }
                // 043: a report XAP mailed through the SMTP servers of %APPDATA%\Eldefen\Mercury\mercury.xml, with the first plug-in's mail settings.
                case "deliver-smtp":
                {
                    // Only the first plug-in of the configuration file is used, whatever else the
                    // file lists.
                    AvailablePlugin plugin = AvailablePluginConfiguration.Load(args[3]).Plugins[0];
                    // The process GUID goes into the DeliveryInitiateReturn; the catch below
                    // reports a password that does not decrypt with it.
                    var delivery = new SmtpDelivery(plugin, args[1], new DeliveryInitiateReturn { GUID = args[4] })
                    {
                        MailTo = args[2], MailFrom = "appraiser@office.test", MailReplyTo = "appraiser@office.test",
                        MailSubject = "Report " + Path.GetFileName(args[1]), MailBody = "The report is attached.", MailAttachments = new List<string> { args[1] }
                    };
                    // Decryption and SMTP failures each print their own reason and end with 1; any
                    // other exception is not caught here.
                    try { delivery.Deliver(); }
                    catch (System.Security.Cryptography.CryptographicException ex) { Console.Error.WriteLine("not sent: the destination's SMTP password does not decrypt with the process GUID " + args[4] + " (" + ex.Message + ")"); return 1; }
                    catch (System.Net.Mail.SmtpException ex) { Console.Error.WriteLine("not sent: " + ex.Message + (ex.InnerException == null ? "" : " (" + ex.InnerException.Message + ")")); return 1; }
                    Console.WriteLine("sent " + args[1] + " to " + args[2] + " through " + plugin.Name);
                    return 0;
                }
                // 043: an addendum PDF added to a report XAP by XapBuilder and the XAP saved.
                case "build-xap":
                {
                    using (TotalXmlData report = new TotalXmlData(args[1]))
                    using (XapBuilder builder = new XapBuilder(report))
                    {
                        // The PDF is added as an addendum entry; AddAddendaFile's result is
                        // printed.
                        Console.WriteLine("added " + builder.AddAddendaFile(new AddendaFile(Path.GetFullPath(args[2]), "Addendum", "ADDITIONALPDF", "1", true)));
                        builder.Save();
                    }
                    // The archive is opened only after the using block above, so the builder and
                    // package have been disposed and the saved entries are listed with their
                    // sizes.
                    using (var zip = System.IO.Compression.ZipFile.OpenRead(args[1]))
                        zip.Entries.ToList().ForEach(e => Console.WriteLine("in " + args[1] + ": " + e.FullName + " (" + e.Length + " bytes)"));
                    return 0;
                }
                // 037: a delivery plug-in of AvailablePlugins.xml loaded by DeliveryPluginController with its pages.
                case "load-plugins":
                {
                    // The plug-in is found by its code in the configuration file; null ends the
                    // job with 1.
                    AvailablePlugin plugin = AvailablePluginConfiguration.Load(Path.GetFullPath(args[1])).FindPluginByCode(args[2]);
                    if (plugin == null) { Console.Error.WriteLine("no plug-in " + args[2] + " in " + args[1]); return 1; }
                    using (DeliveryPluginController controller = new DeliveryPluginController(null, plugin, PluginConfiguration.FromAvailablePlugin(plugin)))
                    {
                        // Pages are created before PageCount is read, and pages are indexed from 1
                        // to PageCount inclusive.
                        controller.InitializePages();
                        Console.WriteLine(plugin.Name + ": " + controller.PageCount + " page(s)");
                        for (int i = 1; i <= controller.PageCount; i++)
                            Console.WriteLine(i + ": " + (controller[i] == null ? "(not loaded)" : controller[i].PageTitle + " (" + controller[i].GetType().FullName + ", view " + controller[i].View.Name + ", can be left: " + controller[i].CanDeactivate + ")"));
                    }
                    return 0;
                }
                // 037: a delivered report's completion recorded on its Mercury order in the Mercury database (appSettings MercuryDatabase).
                case "complete":
                {
                    // The orders object is set on the static DeliveryPluginUtility.Orders before
                    // the upload is recorded; the same property is read back afterwards.
                    DeliveryPluginUtility.Orders = new global::Mercury.Orders.MercOrders(new global::Mercury.Library.MercUser { UserName = args[1], Password = args[2] });
                    // The proxy answers only the View getter; any other host member called during
                    // recording throws NotSupportedException.
                    DeliveryHost host = new DeliveryHost();
                    host.View.TrackingData.ReferenceFileNumber = args[3];
                    host.View.TrackingData.ReportSequenceNumber = int.Parse(args[4]);
                    host.View.TrackingData.DeliveryReportInfo.OrderIdentifier = args[5];
                    // what the order row holds before and after: a report time later than any before is what was recorded
                    Func<string, object, object> read = (sql, value) =>
                    {
                        using (var connection = new Oracle.ManagedDataAccess.Client.OracleConnection(global::Mercury.Library.DBInterface.Instance.ConnectionString))
                        {
                            connection.Open();
                            var cmd = new Oracle.ManagedDataAccess.Client.OracleCommand(sql, connection);
                            if (value != null) cmd.Parameters.Add("1", value);
                            return cmd.ExecuteScalar();
                        }
                    };
                    // The latest report time across all orders is taken before the record, as the
                    // mark to compare against.
                    object before = read("select max(report_time) from orders", null);
                    DeliveryPluginUtility.RecordUploadSuccess((IDeliveryPluginHost)host.GetTransparentProxy());
                    var orders = DeliveryPluginUtility.Orders;
                    // The report sequence number is 1-based into the orders list read after
                    // recording; a number outside 1 to Count gives no order id.
                    string orderId = host.View.TrackingData.ReportSequenceNumber >= 1 && host.View.TrackingData.ReportSequenceNumber <= orders.Count ? orders[host.View.TrackingData.ReportSequenceNumber - 1].OrderID : null;
                    object time = orderId == null ? null : read("select report_time from orders where order_id = :1", orderId);
                    // Nothing counts as recorded when the order has no time or its time is not
                    // later than the earlier maximum. With a maximum of 10:00, 10:05 counts but
                    // 10:00 does not; when no order had a time before, any time counts.
                    if (time == null || (before != null && (DateTime)time <= (DateTime)before))
                    {
                        Console.WriteLine("nothing recorded: " + (orderId == null ? args[3] + " has no report " + args[4] : "order " + orderId + " was not changed (Report_Tracking_Type "
                            + (global::Mercury.Library.DBInterface.Instance.GetSetting("Report_Tracking_Type") ?? "S") + "; S is not recorded, nor a type the order already has)"));
                        return 1;
                    }
                    // On success, the order's reports_performed value is printed with its new
                    // report time.
                    Console.WriteLine("recorded on order " + orderId + " (" + args[3] + " report " + args[4] + "): reports performed " + read("select reports_performed from orders where order_id = :1", orderId) + " at " + time);
                    return 0;
                }
                // 008: the review rules of a rule file run on a report; each finding printed.
                case "review":
                {
                    // The settings are set to C# scripts and to the rule file given before the
                    // report is opened and the engine built.
                    SettingsManager settings = SettingsManager.GetSettingsManager(ProductInfo.Applications.WinTOTAL);
                    settings.UserSettings.ScriptLanguage = "CSharp";
                    settings.UserSettings.ReviewRuleFile = Path.GetFullPath(args[3]);
                    using (alaReport report = new alaReport(Path.GetFullPath(args[2])))
                    {
                        if (!report.Open(Path.GetFullPath(args[1]))) { Console.Error.WriteLine("could not open " + args[1]); return 1; }
                        var engine = new eldefen.Appraisal.Reviewer.ReviewEngine(report, null);
                        // Compile errors in the rules are printed before the findings; the job
                        // returns 0 either way.
                        engine.RunReview();
                        foreach (string e in engine.CompileErrors) Console.WriteLine("compile error: " + e);
                        // Each finding prints its rule id, type, section, text and the field it
                        // jumps to, followed by its form code when it has one.
                        foreach (eldefen.Appraisal.Reviewer.ReviewError e in engine.ReviewErrors) Console.WriteLine(e.RuleID + " " + e.ErrorType + " [" + e.Section + "] " + e.Text + " -> " + e.JumpToFieldName + (e.FormCode == null ? "" : " on " + e.FormCode));
                        Console.WriteLine(engine.ReviewErrors.Count == 0 ? "The report passed the review." : engine.ReviewErrors.Count + " finding(s).");
                        Console.WriteLine("errors " + engine.ReviewErrorCount + ", warnings " + engine.ReviewWarningCount + ", information " + engine.ReviewInformationCount + "; warning count " + engine.WarningCount);
                    }
                    return 0;
                }
                // 047: review results read, printed to a PDF and shown in the results tree.
                case "review-results":
                {
                    global::Mercury.Review.ReviewResults results = global::Mercury.Review.ReviewXmlParser.ReadFile(args[1]);
                    // The PDF is written before the tree is shown, so the file exists even if the
                    // window is then closed at once.
                    global::Mercury.Review.ReviewUtility.PrintToPdf(results, Path.GetFullPath(args[2]), false);
                    Console.WriteLine(results.ErrorCount + " error(s), " + results.WarningCount + " warning(s), " + results.InformationCount + " information, " + results.BlindCount + " blind; PDF written to " + args[2]);
                    var tree = new global::Mercury.Review.ReviewResultsTree { Dock = DockStyle.Fill };
                    // Selecting a finding in the tree prints its rule id and result.
                    tree.ReviewErrorSelected += (sender, e) => Console.WriteLine("selected " + e.ReviewError.RuleID + ": " + e.ReviewError.Result);
                    tree.LoadReviewErrors(results.ReviewErrors);
                    Show("Review results", tree, 760, 400);
                    return 0;
                }
                // 046: a timeline snapshot of the report, a change saved, the snapshot listed and restored.
                case "timeline":
                {
                    SettingsManager settings = new SettingsManager(ProductInfo.Applications.WinTOTAL);
                    // Timeline use is switched on in the settings, with a limit on the number of
                    // snapshots kept.
                    settings.ApplicationSettings.SetValue("UseReportTimeline", "True");
                    settings.ApplicationSettings.SetValue("MaximumTimelineSnapshots", "10");
                    // The controller's static SettingsManager is set before GetInstance, so the
                    // instance made for this report reads these settings.
                    ReportTimelineController.SettingsManager = settings;
                    using (alaReport report = new alaReport(Path.GetFullPath(args[2])))
                    {
                        if (!report.Open(Path.GetFullPath(args[1])))
                        {
                            Console.Error.WriteLine("could not open " + args[1]);
                            return 1;
                        }
                        // The field and value default to "Address" and a fixed street text when
                        // not given.
                        string field = args.Length > 3 ? args[3] : "Address", value = args.Length > 4 ? args[4] : "99 Changed Road";
                        ReportTimelineController timeline = ReportTimelineController.GetInstance(report);
                        timeline.RefreshReportTimelineCapable();
                        // A ReportOpened item points at the unpacked report XML, and TakeSnapshot
                        // then records it as the state before the change.
                        timeline.QueueSnapshotItem(new ReportTimelineSnapshotQueueItem(ReportTimelineSnapshotAction.ReportOpened, DateTime.Now) { ReportTimelineItemSourcePath = report.TemporaryFilePath });
                        timeline.TakeSnapshot(true);
                        Console.WriteLine("snapshot taken: " + field + "=" + report.GetFieldByNameValue(field));
                        // The field is changed in the engine only; the Save that follows writes it
                        // into the package.
                        report.ReportEngine.SetFieldText(field, value);
                        report.Save(alaReport.SaveOptions.None);
                        Console.WriteLine("changed and saved: " + field + "=" + report.GetFieldByNameValue(field));
                        // The table of contents is read from timelinetoc.xml in the controller's
                        // unzipped timeline folder, and each snapshot is listed with the name,
                        // size and MD5 of each file it holds.
                        string tocPath = Path.Combine(timeline.GetUnzippedTempTimelineFolderPath(), "timelinetoc.xml");
                        ReportTimelineTableOfContents toc = ReportTimelineTableOfContents.FromFile(tocPath);
                        foreach (ReportTimelineSnapshot snapshot in toc.Snapshots)
                            Console.WriteLine("listed in " + tocPath + ": snapshot " + snapshot.LastActionDateTimeStamp.ToString("s") + ", " + string.Join(", ",
                                snapshot.ReportTimelineSnapshotItems.SelectMany(i => i.ReportTimelineFileReferences).Select(f => f.Name + "." + f.OriginalExtension + " (" + f.Original.Length + " bytes, MD5 " + f.Md5Hash + ")")));
                        // The restore is requested with the last snapshot, and the loop below
                        // waits for it to show in the field.
                        ReportTimelineController.RequestRestore(new ReportTimelineRestoreContext { Report = report, SelectedReportFilePath = report.FilePath, ReportTimelineSnapshot = toc.LastSnapshot });
                        // The loop polls every 100 ms, at most 100 times, so about ten seconds,
                        // and stops as soon as the field no longer holds the new value. If the
                        // field already held that value before the change, the restore cannot be
                        // seen this way and the loop runs its full time.
                        for (int i = 0; i < 100 && report.GetFieldByNameValue(field) == value; i++)
                            System.Threading.Thread.Sleep(100);
                        Console.WriteLine("restored: " + field + "=" + report.GetFieldByNameValue(field));
                    }
                    return 0;
                }
                // 037: a plug-in's package installed from the Mercury stand-in.
                case "install-plugin":
                {
                    // The install path is static and set before the update process is built, so
                    // the install goes under the program folder given.
                    eldefen.Common.Library.InstallHelper.InstallPath = Path.GetFullPath(args[1]);
                    AvailablePlugin plugin = AvailablePluginConfiguration.Load(Path.GetFullPath(args[2])).FindPluginByCode(args[3]);
                    if (plugin == null) { Console.Error.WriteLine("no plug-in " + args[3] + " in " + args[2]); return 1; }
                    // Any installation failure is printed with the package name and update
                    // location, and ends the job with 1.
                    try { new global::Mercury.DeliveryPlugin.Common.Packages.PackageUpdateProcess(plugin).InstallUpdates(); }
                    catch (Exception ex) { Console.Error.WriteLine("not installed: " + plugin.PackageName + " from " + plugin.UpdateURL + ": " + ex.Message); return 1; }
                    // On success, the current update and the package's bin folder are printed.
                    Console.WriteLine("installed update " + global::Mercury.DeliveryPlugin.Common.Packages.PluginUpdateStatus.ForAvailablePlugin(plugin).CurrentPluginUpdate
                        + " in " + global::Mercury.DeliveryPlugin.Common.Packages.DeliveryPluginPackage.GetBinPath(plugin.PackageName));
                    return 0;
                }
                // 041: the Orders power view loaded through PluginController from the plug-in XML, the user given signed in through the
                // Mercury shell's LOGIN event; lists, searches and previews the stand-in's orders and polls it (every [seconds], default 60) for new ones.
                case "power-orders":
                {
                    PowerViewShell shell = new PowerViewShell();
                    // The delivery program the Deliver commands start (its folder holds AvailablePlugins.xml).
                    if (args.Length > 5) global::Mercury.DeliveryPlugin.Common.Configuration.PluginConfiguration.DeliveryProcessPath = Path.GetFullPath(args[5]);
                    string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
                    using (PluginController controller = new PluginController(shell) { ProgramDir = dir, PluginDefinitionDir = dir, PluginXmlFileName = args[1] })
                    {
                        controller.LoadPlugins();
                        IPlugin plugin = controller.ActivatePlugin("Orders", menu => Console.WriteLine("menu: " + menu.Path), null);
                        // The poll interval is static and set only when given; it is set before
                        // the sign-in event.
                        if (args.Length > 4) global::Mercury.Orders.MercOrders.PollSeconds = int.Parse(args[4]);
                        // The shell signs the user in (GetUser: its entity, the agency of Update Client) and says so.
                        var user = global::Mercury.Library.WebServices._MercuryDesktopSvc_Mercury().GetUser(args[2], args[3]).User ?? new global::Mercury.Library.MercUser { UserName = args[2] };
                        user.Password = args[3];
                        // The LOGIN event carries the user, so the plug-in activated above can act
                        // on the sign-in.
                        new eldefen.Common.PluginLib.Shell().RaiseShellEvent(new ShellEventArgs(eldefen.Common.PluginLib.Shell.LOGIN, user));
                        // What a command's handler throws (no program here opens an order's file) is printed as one line.
                        Application.ThreadException += (s, e) => Console.WriteLine("not done: " + e.Exception.Message);
                        shell.Show("Orders", (Control)plugin);
                    }
                    return 0;
                }
                // 039: a balloon of the text given added to a map image in the map wizard's annotate viewer; drag it with the
                // mouse and close the window (Escape): the map is saved with the balloon burned in where it was left.
                case "annotate":
                {
                    Atalasoft.Imaging.AtalaImage map = Atalasoft.Imaging.AtalaImage.FromFile(args[1]);
                    var viewer = new eldefen.MapWiz.MapWizVEAnnotateViewer { Dock = DockStyle.Fill, Image = map };
                    // The viewer is given a map browser sized to the image, with its centre
                    // coordinate and zoom passed as shown.
                    viewer.Initialize(new eldefen.MapWiz.MapBrowser(new eldefen.Common.Mapping.GeoCoordinate(0, 0), 14, new Size(map.Width, map.Height)));
                    var balloon = new Atalasoft.Annotate.UI.CalloutAnnotation(null) { Caption = args[2], BackColor = Color.LightYellow };
                    // The balloon starts at one eighth of the image's width and height and points
                    // at its centre: for an 800x600 map, it starts at 100,75 and targets 400,300.
                    balloon.LocationF = new PointF(map.Width / 8f, map.Height / 8f);
                    balloon.Target = new PointF(map.Width / 2f, map.Height / 2f);
                    viewer.AddAnnotation(eldefen.MapWiz.MapWizAnnotateViewer.LayerType.Balloons, balloon);
                    // The window is made slightly larger than the map so that the whole image fits
                    // inside its frame.
                    Show("Annotate " + args[1], viewer, map.Width + 16, map.Height + 39);
                    // After the window closes, a bitmap of the viewer's image is saved with the
                    // annotation data, so the balloon is written where it was left.
                    new Atalasoft.Imaging.AtalaImage(new Bitmap(viewer.Image), new Atalasoft.Annotate.AnnotationData(viewer.Annotations)).Save(args[3]);
                    // The balloon's location is read after the window closes, so it is where the
                    // user dragged it.
                    Console.WriteLine("balloon \"" + args[2] + "\" at " + balloon.LocationF.X + "," + balloon.LocationF.Y + " (" + balloon.Size.Width + "x" + balloon.Size.Height + "), pointing at " + balloon.Target.X + "," + balloon.Target.Y + "; saved " + args[3]);
                    return 0;
                }
                // 030: the sign dialog on the report's pages (001's FormsGrid); each page marked is signed in the report with the
                // signer's signature (the image given, kept as the appraiser's in the user settings), and the report is saved.
                case "sign":
                {
                    // The settings root is set to a folder under the temporary path before any
                    // SettingsManager is created, so this job's settings go there.
                    CommonSettings.SettingsRoot = Path.Combine(Path.GetTempPath(), "eldefen-host");
                    var settings = new SettingsManager(ProductInfo.Applications.DaVinci);
                    AppraiserCitation citation = settings.UserSettings.AppraiserCitation;
                    citation.AppraiserName = args[4];
                    // The signature image is stored with its full path, so it no longer depends on
                    // the current folder.
                    citation.AppraiserSignatureFilename = Path.GetFullPath(args[3]);
                    citation.AppraiserSignatureStatus = SignStatus.Live;
                    using (alaReport report = new alaReport(Path.GetFullPath(args[2])))
                    {
                        if (!report.Open(Path.GetFullPath(args[1]))) { Console.Error.WriteLine("could not open " + args[1]); return 1; }
                        settings.CommonSettings.ReportFilename.File = report.FilePath;
                        // The signature info is read before the dialog, which is given it; Sign
                        // then applies the dialog's signature and seal images to it.
                        SignatureInfo info = report.GetSignatureInfo();
                        using (var dlg = new eldefen.WinTOTAL.Library.frmSign(settings.ApplicationSettings, settings.CommonSettings, settings.UserSettings, new ContactManager(settings), info, report))
                        {
                            if (dlg.ShowDialog() != DialogResult.OK) return 1;
                            // The last argument is true only when the user setting "Signer" is
                            // "2"; it defaults to "1".
                            report.Sign(info, dlg._SignatureImage, dlg._SealImage, settings.UserSettings.GetValue("Signer", "1") == "2");
                        }
                        // The signature info is read again after signing, and each page prints
                        // whether it is signed, by whom and, when a date is inserted, on what
                        // date.
                        SignatureInfo signed = report.GetSignatureInfo();
                        for (int i = 0; i < signed.Count; i++)
                        {
                            var col = (SignatureInfoColumn)signed[i];
                            Console.WriteLine("page " + col.PageGUID + (col.Signed != 0 ? " signed by " + col.Signer : " not signed") + (col.InsertDate ? " on " + col.SignDate : ""));
                        }
                        foreach (var signature in report.Data.Signatures)
                            Console.WriteLine("signature image " + signature.FileName + " in " + report.FilePath);
                    }
                    return 0;
                }
                // 030: the attachments dialog on the report: Add... attaches a file (copied into the report), the list shows the
                // report's attachments; the report is saved on closing when files were added, and its attachments printed.
                case "attachments":
                {
                    CommonSettings.SettingsRoot = Path.Combine(Path.GetTempPath(), "eldefen-host");
                    string strReport = Path.GetFullPath(args[1]), strForms = Path.GetFullPath(args[2]);
                    // The current folder is set to the program folder, so relative icon paths
                    // resolve there whatever folder the job was started from.
                    Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory); // the list's icons are read from Resources/icons there
                    var settings = new SettingsManager(ProductInfo.Applications.DaVinci);
                    using (alaReport report = new alaReport(strForms))
                    {
                        if (!report.Open(strReport)) { Console.Error.WriteLine("could not open " + args[1]); return 1; }
                        using (var dlg = new eldefen.WinTOTAL.Library.frmReportAttachments(report, settings))
                        {
                            dlg.ShowDialog();
                            // The report is saved only when the dialog reports changes.
                            if (dlg.HasChanges)
                                report.Save(alaReport.SaveOptions.None);
                        }
                        // Each attachment descriptor prints its first two entries.
                        foreach (string[] attachment in report.AttachmentManager.AttachmentsDescriptor)
                            Console.WriteLine("attachment " + attachment[0] + " (" + attachment[1] + ") in " + report.FilePath);
                    }
                    return 0;
                }
                // 039: the map wizard on a report's wizard INI (subject in [MapWiz], comparables in [Comp n]): Next through the
                // properties and the map; the preview step shows what was saved; Finish closes.
                case "mapwiz":
                {
                    // The wizard data is read from the INI path given with its extension changed
                    // to ".user": "C:\r\wiz.ini" becomes "C:\r\wiz.user".
                    MapWizData data = new MapWizData(Path.ChangeExtension(Path.GetFullPath(args[1]), ".user"));
                    WizardMain wizard = new WizardMain(data);
                    // Application.Run blocks until the wizard closes, so the properties and saved
                    // path below are read afterwards.
                    Application.Run(wizard);
                    foreach (PropAddrBase property in data.AllProperties)
                        Console.WriteLine(property.Caption + ": " + property.Adprop + ", " + property.Latitude + ", " + property.Longitude + ", " + property.DistanceString);
                    Console.WriteLine(wizard.SavedXmlPath == null ? "not saved" : "saved " + wizard.SavedXmlPath);
                    // The job fails when the wizard saved nothing.
                    return wizard.SavedXmlPath == null ? 1 : 0;
                }
                // 030: frmMerge on the source report's folder; the forms chosen are merged into the report (with their values
                // for "forms and data"), which is saved; prints the forms that could not be merged and the report's fields.
                case "merge":
                {
                    CommonSettings.SettingsRoot = Path.Combine(Path.GetTempPath(), "eldefen-host");
                    var settings = new SettingsManager(ProductInfo.Applications.DaVinci);
                    // The work folder and the documents folder both point to the folder that holds
                    // the source report.
                    settings.CommonSettings.PrivateWorkFilesDir = settings.UserSettings.CurrPubDocsDir = Path.GetDirectoryName(Path.GetFullPath(args[3]));
                    using (alaReport report = new alaReport(Path.GetFullPath(args[2])))
                    {
                        if (!report.Open(Path.GetFullPath(args[1]))) { Console.Error.WriteLine("could not open " + args[1]); return 1; }
                        using (var dlg = new eldefen.WinTOTAL.Library.frmMerge(settings))
                        {
                            // A cancelled dialog ends with 1 before anything is merged.
                            if (dlg.ShowDialog() != DialogResult.OK) return 1;
                            Console.WriteLine("merging " + string.Join(", ", dlg.MergeFormsList.Cast<string>()) + " from " + dlg.File + " (" + dlg.MergeOptions + ")");
                            // MergeReport returns the forms it could not merge, and each one is
                            // printed.
                            foreach (string form in eldefen.WinTOTAL.Library.Merge.MergeReport(report, dlg.File, dlg.MergeOptions, dlg.MergeFormsList))
                                Console.WriteLine("not merged (no form file): " + form);
                        }
                        foreach (string form in report.FormList.Keys)
                            Console.WriteLine("form " + form + ": " + string.Join(", ", report.Data.Forms.Find(f => f.FormCode == form).Fields.Select(f => f.Name + "=" + f.Text)));
                    }
                    return 0;
                }
                // 030: the adjustment set dialog on a report (sets in the folder given): the set picked is applied to the
                // comparables, the form shown, the report saved and its fields printed; "save" then saves the set under a new name.
                case "adjust":
                {
                    // The adjustment set folder is static and set before the dialog, which reads
                    // its sets from there.
                    ReportLibrary.Engines.Rendering.ReportPageView.AdjustmentSetDirectory = Path.GetFullPath(args[3]);
                    using (alaReport report = new alaReport(Path.GetFullPath(args[2])))
                    {
                        if (!report.Open(Path.GetFullPath(args[1]))) { Console.Error.WriteLine("could not open " + args[1]); return 1; }
                        // The using covers the whole if/else: a cancelled dialog ends with 1,
                        // otherwise the set applied is printed.
                        using (var dlg = new eldefen.WinTOTAL.Library.frmAdjustmentDlg(report, false))
                            if (dlg.ShowDialog() != DialogResult.OK) return 1;
                            else Console.WriteLine("applied " + dlg.SelectedAdjustmentFile);
                        report.EditorControl.Dock = DockStyle.Fill;
                        Show(report.FileDisplayName, report.EditorControl, 900, 450);
                        // The report is saved after the window closes, so edits made in it are
                        // kept along with the adjustments.
                        report.Save(alaReport.SaveOptions.None);
                        foreach (string form in report.FormList.Keys)
                            Console.WriteLine("form " + form + ": " + string.Join(", ", report.Data.Forms.Find(f => f.FormCode == form).Fields.Select(f => f.Name + "=" + f.Text)));
                        // With "save", a second dialog, opened in save mode, saves the set under a
                        // new name.
                        if (args.Length > 4 && args[4] == "save")
                            using (var dlg = new eldefen.WinTOTAL.Library.frmAdjustmentDlg(report, true))
                                if (dlg.ShowDialog() == DialogResult.OK) Console.WriteLine("saved set " + dlg.SelectedAdjustmentFile);
                    }
                    return 0;
                }
                // 030: find and replace in the report given; the report is saved on closing.
                case "find-replace":
                {
                    CommonSettings.SettingsRoot = Path.Combine(Path.GetTempPath(), "eldefen-host");
                    using (alaReport report = new alaReport(Path.GetFullPath(args[2])))
                    {
                        if (!report.Open(Path.GetFullPath(args[1]))) { Console.Error.WriteLine("could not open " + args[1]); return 1; }
                        using (var dlg = new eldefen.WinTOTAL.Library.frmSearchReplace(report, new SettingsManager(ProductInfo.Applications.DaVinci).UserSettings))
                            dlg.ShowDialog();
                        // The report is saved whether or not anything was replaced.
                        report.Save(alaReport.SaveOptions.None);
                        foreach (string form in report.FormList.Keys)
                            Console.WriteLine("form " + form + ": " + string.Join(", ", report.Data.Forms.Find(f => f.FormCode == form).Fields.Select(f => f.Name + "=" + f.Text)));
                    }
                    return 0;
                }
                // 030: the save dialog; the report is saved under the name and in the folder chosen (MobileSync stand-in on 127.0.0.1:8753).
                case "save-report-as":
                {
                    CommonSettings.SettingsRoot = Path.Combine(Path.GetTempPath(), "eldefen-host");
                    string strWork = Path.GetFullPath(args[3]);
                    // CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory(strWork);
                    var settings = new SettingsManager(ProductInfo.Applications.DaVinci);
                    settings.CommonSettings.PrivateWorkFilesDir = settings.UserSettings.CurrPubDocsDir = strWork;
                    // The MobileSync manager is put on the settings, which the save dialog is
                    // given.
                    settings.MobileSyncManager = new MobileSyncManager(ProductInfo.Applications.DaVinci, strWork);
                    using (alaReport report = new alaReport(Path.GetFullPath(args[2])))
                    using (var dlg = new eldefen.WinTOTAL.Library.frmSaveReport(settings))
                    {
                        if (!report.Open(Path.GetFullPath(args[1]))) { Console.Error.WriteLine("could not open " + args[1]); return 1; }
                        if (dlg.ShowDialog() != DialogResult.OK) return 1;
                        // The target path is the chosen folder plus the description and ".zip".
                        string strTarget = Path.Combine(dlg.SelectedFolderPath, dlg.ReportDescription + ".zip");
                        var request = new SaveReportRequest(alaReport.SaveOptions.None, strTarget);
                        // The queued save rewrites the report's own package and then copies it to
                        // the target when that path differs from the package's path.
                        report.BeginSave(request);
                        // WaitOnSave's result is not used; disposing the report at the end of the
                        // block waits again, up to five minutes, for a save still running.
                        report.WaitOnSave(TimeSpan.FromMinutes(1));
                        // A failed save is rethrown, so it ends the program instead of returning
                        // an exit code.
                        if (request.SaveException != null) throw request.SaveException;
                        Console.WriteLine("saved " + strTarget);
                    }
                    return 0;
                }
                // 034: the chat API (ChatManager) as WinTOTAL calls it, as <passport id>@jabber at the gateway
                // <host:port> (the common settings' CHAT/GATEWAYHOST, GATEWAYPORT). WinTOTAL's side, the peer
                // remoteuser@jabber/WinTOTAL it addresses, lists <folder>'s files and sends the one requested.
                // args: <host:port> <passport id> <password> <remoteuser's password> <folder> <file to request>
                case "chatmanager":
                {
                    // The gateway is given as host:port; the two parts go to the common settings
                    // and to the peer.
                    string[] gate = args[1].Split(':');
                    CommonSettings common = new CommonSettings(ProductInfo.Applications.WinTOTAL);
                    common.SetValue("CHAT", "GATEWAYHOST", gate[0]);
                    common.SetValue("CHAT", "GATEWAYPORT", gate[1]);
                    // The settings are saved so that the chat code, which reads the gateway from
                    // the common settings, finds these values.
                    common.SaveSettings();
                    // The peer signs in with the "WinTOTAL" location, so it is addressed by that
                    // resource.
                    var peerUser = new Coversant.SoapBox.Client.User { Location = "WinTOTAL" };
                    peerUser.SetCredentials("remoteuser@jabber", args[4]);
                    peerUser.Host = gate[0];
                    peerUser.Port = int.Parse(gate[1]);
                    var peer = Coversant.SoapBox.Base.Session.GetSession(peerUser);
                    // A file list request is answered with every file in the folder given: its
                    // name, modification time and length.
                    peer.AddPacketHandler(typeof(eldefen.XSitesDesktop.Plugins.Chat.clsFileListRequest), p =>
                    {
                        var list = new eldefen.XSitesDesktop.Plugins.Chat.clsFileListResponse(p.From, null);
                        foreach (FileInfo fi in new DirectoryInfo(args[5]).GetFiles())
                            list.AddFile(fi.Name, fi.LastWriteTime, fi.Length);
                        peer.SendAndForget(list);
                    });
                    var done = new System.Threading.ManualResetEvent(false);
                    int result = 1;
                    // A file request is answered with the file when it exists; otherwise a message
                    // is printed and the wait is released with the result still 1.
                    peer.AddPacketHandler(typeof(eldefen.XSitesDesktop.Plugins.Chat.clsFileRequest), p =>
                    {
                        string file = Path.Combine(args[5], ((eldefen.XSitesDesktop.Plugins.Chat.clsFileRequest)p).FileName);
                        if (File.Exists(file)) peer.SendFile(p.From, file);
                        else { Console.WriteLine("no file " + Path.GetFileName(file) + " in " + args[5]); done.Set(); }
                    });
                    // The peer connects before the chat client, so it is online when the list
                    // request arrives.
                    peer.Connect();
                    var chat = new eldefen.XSitesDesktop.Plugins.Chat.ChatManager();
                    int passport = int.Parse(args[2]);
                    // A failed login is printed and releases the wait; the result stays 1.
                    chat.LoginException += e => { Console.WriteLine("login failed: " + e); done.Set(); };
                    chat.FileListReceived += delegate(int id, ref object[] files)
                    {
                        foreach (object[] f in files)
                            Console.WriteLine("remote file: " + f[0] + ", " + f[2] + " bytes, modified " + f[1]);
                        // The requested file is asked for only after the list has arrived.
                        chat.RequestRemoteFile(passport, args[6]);
                    };
                    // The received file's text is printed; only this path sets the result to 0.
                    chat.IncomingFileTransferComplete += f => { Console.WriteLine("received " + f + ": " + File.ReadAllText(f)); result = 0; done.Set(); };
                    chat.Connect(passport, args[3]);
                    Console.WriteLine("temp folder: " + chat.TempFolder);
                    // The list is requested only when the provider is connected; otherwise nothing
                    // releases the wait and the job ends with 1 once it times out.
                    if (eldefen.XSitesDesktop.Plugins.Chat.Provider.Instance().Connected)
                        chat.RequestRemoteFileList(passport);
                    // The wait is bounded at 15 seconds, after which both sides disconnect and the
                    // result is returned.
                    done.WaitOne(15000);
                    chat.Disconnect();
                    peer.Disconnect();
                    return result;
                }
            }
            // An unknown job name gets the same exit code, 2, as a usage error.
            Console.Error.WriteLine("unknown job " + args[0]);
            return 2;
        }

        /// <summary>
        /// Loads each form file into a new engine, using its file name without extension as both
        /// the form code and the description, and passing "1" just as alaReport.Open does. A file
        /// that fails to load is reported and skipped, and the engine is returned with whatever did
        /// load.
        /// </summary>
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

        /// <summary>
        /// Wraps a control in a form of the given title and size, centred on the screen, and blocks
        /// until that form is closed.
        /// </summary>
        static void Show(string title, Control content, int width, int height)
        {
            // Visual styles are enabled before the form is created so that its controls are drawn
            // with them.
            Application.EnableVisualStyles();
            // Shown modal, so closing it keeps the content for the job's result. Escape ends the job (also
            // where no window manager gives the window a close box).
            Form form = new Form { Text = title, Width = width, Height = height, StartPosition = FormStartPosition.CenterScreen, KeyPreview = true };
            // KeyPreview is on, so the form sees Escape before the focused child control does.
            form.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Escape) form.Close(); };
            form.Controls.Add(content);
            form.ShowDialog();
        }
    }
}
