namespace eldefen.Library.ReportingControls
{
    /// <summary>How the report editor shows its fields: normally, or large for the main print edit.</summary>
    public enum RollEditMode
    {
        Normal,
        PrintMain
    }
}
