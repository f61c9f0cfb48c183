namespace Mercury.PowerViews.Orders
{
    /// <summary>Where a search looks: in all the folders, or in the folder selected.</summary>
    public enum SearchRange
    {
        AllFolders,
        CurrentFolder,
    }
}
