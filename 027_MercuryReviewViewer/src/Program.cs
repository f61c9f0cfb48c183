/*
 * Starts the viewer. It enables visual styles, then builds the main controller from the
 * command-line arguments, loads configuration and runs the main form. An exception thrown while
 * starting up, or one that leaves Application.Run, is logged and shown in a message, and then Main
 * returns. Exceptions raised on the UI thread during the message loop go to the ThreadException
 * handler, which only logs them.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using eldefen.Common.Library;
using Mercury.ReviewViewer.Views;

using EldefenConfigLoader = eldefen.Configuration.Legacy.ConfigLoader;

namespace Mercury.ReviewViewer
{
    static class Program
    {
        internal static Assembly ExecutingAssembly { get { return Assembly.GetExecutingAssembly(); } }
        internal static string ExecutableName { get { return ExecutingAssembly.Location; } }
        internal static string CurrentVersion { get { return AssemblyUtilities.GetAssemblyVersion(ExecutingAssembly); } }

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SetupLogging();
            RunApplication(args);
        }

        static void SetupLogging()
        {
        }

        static void RunApplication(string[] args)
        {
            try
            {
                // Subscribed before Application.Run, so every UI-thread exception in the loop
                // reaches this logger.
                Application.ThreadException += (sender, exArgs) => ApplicationUtilities.LogError(exArgs.Exception);
              
                var controller = new Controllers.MainController();
                // The result is not used here; MainForm_Load applies its own extension check to
                // CommandLineXrvPath.
                controller.ReadArguments(args);

                ConfigLoader.Load(ApplicationUtilities.GetSetting<bool>("App/Trace"));
                EldefenConfigLoader.Load();

                // Blocks until the main form closes; the form's Dispose then releases any opened
                // package.
                Application.Run(new MainForm(controller));
            }
            catch (Exception ex)
            {
                ApplicationUtilities.LogError(ex);
                ApplicationUtilities.ShowErrorMessage("ReviewViewer threw an exception and will close:\n\n" + ex.Message);
            }
        }
    }
}
