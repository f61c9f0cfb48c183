/*
 * Starts a Windows Forms tool from command-line arguments. It sorts the arguments by content into
 * an archive path, client email, calling product and numeric customer number, then extracts the
 * archive into a fresh temp folder. It looks there for Report.xml and a PDF, and passes all of
 * these to frmMain. The temp folder is deleted once the form closes, or in the catch block if
 * anything throws, and the exception is then logged.
 */
using System;
using System.Windows.Forms;
using eldefen.Common.Library;
using System.Security;
using System.IO;

namespace eldefen.WinTOTAL.DataCourier
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Declared outside the try so the catch block can remove a partly created folder;
            // while it is still empty, Directory.Exists returns false and nothing is deleted.
            String dName = String.Empty;

            try
            {
                // With no arguments the program exits silently without showing a window.
                if (args.Length == 0)
                {
                    return;
                    
                }
                else
                {
                    if (args[0].ToUpper() == "/HELP" || args[0].ToUpper() == "HELP")
                    {
                        MessageBox.Show("Commandline arguments are:\n\n1. Path to XAP\n2. Customer Number (Must be numeric)\n3. Client Email Address\n4. Calling Program - ARMSTRONG or AURORA (Defaults to Armstrong)");
                        return;
                    }
                }

                string sPath = String.Empty;
                string sClientAddress = String.Empty;
                // Armstrong stays the product unless some argument contains AURORA.
                enCallingProduct product = enCallingProduct.eArmstrong;
                double dCustomerNo = 0;

                for (int i = 0 ; i < args.Length ; i++)
                {
                    if (args[i].ToUpper().Contains("\\"))
                    {
                        sPath = args[i];
                    }
                    else if (args[i].ToUpper().Contains("@"))
                    {
                        sClientAddress = args[i];
                    }
                    else if (args[i].ToUpper().Contains("AURORA"))
                    {
                        product = enCallingProduct.eAurora;
                    }
                    else if (Utility.IsNumeric(args[i]))
                    {
                        dCustomerNo = Convert.ToDouble(args[i]);
                    }
                }

                String sReportXMLPath = String.Empty;
                String sReportPDFPath = String.Empty;
                long lTempCount = 0;

                //----------------------------------
                // Get the name of a temp directory to extract the XAP to.
                dName = Utility.AppendPath(Path.GetTempPath(), new string[] { "DataCourier" });
                // Tries DataCourier first, then DataCourier1, DataCourier2 and so on; if
                // DataCourier and DataCourier1 exist, the count reaches 2 and DataCourier2 is
                // used.
                while (Directory.Exists(dName))
                {
                    lTempCount++;
                    // The base name is rebuilt each pass so suffixes don't pile up, as in
                    // DataCourier12.
                    dName = Utility.AppendPath(Path.GetTempPath(), new string[] { "DataCourier" });
                    dName += lTempCount.ToString();
                }
                //----------------------------------

                Directory.CreateDirectory(dName);

                // Extract the Zip.
                Zip zip = new Zip();
                zip.UnZIPFiles(sPath, dName, "*.*");

                // Now validate all the contents of the extracted XAP
                // is valid.
                sReportXMLPath = Utility.AppendPath(dName, new string[] { "Report.xml" });
                // A missing Report.xml only writes a console message, and the path to the absent
                // file is still passed to the form.
                if (!File.Exists(sReportXMLPath))
                {
                    Console.Write("Report XML Not found");
                }

                // Do we have a PDF file extracted from the DB?
                String[] sFiles = Directory.GetFiles(dName, "*.PDF");
                // Only the first PDF found is used; with none, sReportPDFPath stays empty.
                if ((sFiles == null) || (sFiles.Length == 0) || !System.IO.File.Exists(sFiles[0]))
                {
                    Console.Write("Report PDF Not found");
                }
                else
                {
                    sReportPDFPath = sFiles[0];
                }

                // To enable XP theme on the form.
                Application.EnableVisualStyles();
                // this will set the compatible text rendering default value.
                Application.SetCompatibleTextRenderingDefault(false);

                Application.Run(new frmMain(dCustomerNo,
                                            sPath,
                                            sReportXMLPath,
                                            sReportPDFPath,
                                            sClientAddress,
                                            product));

                // Reached only after Application.Run returns, that is, after the main form closes.
                Directory.Delete(dName, true);
            }
            catch (Exception exp)
            {
                if (Directory.Exists(dName))
                {
                    Directory.Delete(dName, true);
                }
            	Logging.eLog(Logging.eLogProducts.WINTOTAL, exp);
            }
        }
    }
}
