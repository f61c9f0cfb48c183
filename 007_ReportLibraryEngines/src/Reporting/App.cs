// App: the application folders the engine resolves relative form files against (FormInformation.TextFile).
namespace ReportLibrary.Engines.Reporting
{
    public class App
    {
        private static readonly App sm_Current = new App();

        public static App Current
        {
            get { return sm_Current; }
        }

        /// <summary>Folder of the open report, ending with a separator ("" for the working folder).</summary>
        public string ReportPath { get; set; } = "";

        /// <summary>Settings folder, ending with a separator ("" for the working folder).</summary>
        public string SettingsFolder { get; set; } = "";
    }
}
