namespace eldefen.Appraisal.Report
{
    /// <summary>Names of the application settings the report reads (SettingsManager.GetSetting).</summary>
    public enum SettingItem
    {
        /// <summary>"Y" saves the preview pages on pool threads.</summary>
        SavePreviewOnThread,
        /// <summary>The resolution of the preview page images.</summary>
        PreviewPixelsPerInches
    }
}
