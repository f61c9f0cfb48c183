using eldefen.Common.Library;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>
    /// The report control of a user: the report engine control with the user's settings (030's find and replace
    /// builds one for the user it works for).
    /// </summary>
    public class ReportControl : ReportEngineControl
    {
        public ReportControl(UserSettings oUserSettings)
        {
            this.UserSettings = oUserSettings;
        }

        public UserSettings UserSettings { get; private set; }
    }
}
