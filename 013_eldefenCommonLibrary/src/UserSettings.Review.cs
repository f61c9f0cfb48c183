namespace eldefen.Common.Library
{
    /// <summary>
    /// The reviewer's (008) settings: the language of its review rules (a name of eldefen.Common.Script.Language:
    /// VBScript reads the rule file as script text, any other as a REVIEWS XML file), the rule file the review runs,
    /// and the file the report's review exclusions are kept in.
    /// </summary>
    public partial class UserSettings
    {
        public string ScriptLanguage
        {
            get { return GetValue("SCRIPTLANGUAGE", ""); }
            set { SetValue("SCRIPTLANGUAGE", value ?? ""); }
        }

        public string ReviewRuleFile
        {
            get { return GetValue("REVIEWRULEFILE", ""); }
            set { SetValue("REVIEWRULEFILE", value ?? ""); }
        }

        public string ReportReviewRuleFile
        {
            get { return GetValue("REPORTREVIEWRULEFILE", null); }
            set { SetValue("REPORTREVIEWRULEFILE", value ?? ""); }
        }
    }
}
