namespace eldefen.Common.Library
{
    /// <summary>
    /// Names of the suite's applications as other files (style sheet packages) are named after them.
    /// </summary>
    public static class ApplicationHelper
    {
        /// <summary>
        /// The short name of an application: its product name, or "Default" for none.
        /// </summary>
        public static string GetShortAppFromApplication(ProductInfo.Applications application)
        {
            return application == ProductInfo.Applications.None ? "Default" : ProductInfo.GetAppName(application);
        }
    }
}
