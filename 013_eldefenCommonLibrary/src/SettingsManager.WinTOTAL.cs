namespace eldefen.Common.Library
{
    public partial class SettingsManager
    {
        /// <summary>
        /// The data folder of the application these settings belong to (its ApplicationSettings.DataDir).
        /// </summary>
        public string GetWinTOTALDataDir()
        {
            return ApplicationSettings.DataDir;
        }
    }
}
