namespace eldefen.Common.Library
{
    public partial class UserSettings
    {
        /// <summary>The report folder the user works in now (the save dialog selects it first).</summary>
        public string CurrPubDocsDir
        {
            get { return GetValue("CURRPUBDOCSDIR", ""); }
            set { SetValue("CURRPUBDOCSDIR", value ?? ""); }
        }
    }
}
