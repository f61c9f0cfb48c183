namespace eldefen.XSitesDesktop.Common
{
    /// <summary>
    /// The account the Account service returns at login: its settings carry the upgrade texts
    /// the upgrade form shows (an empty text keeps the form's own wording).
    /// </summary>
    public class XSDAccount
    {
        public int AccountID;
        public AWSAccountLevel Level;
        public XSDAccountSettings Settings = new XSDAccountSettings();
    }

    public class XSDAccountSettings
    {
        public XSDUpgradeMessage UpgradeMessage = new XSDUpgradeMessage();
    }

    public class XSDUpgradeMessage
    {
        public string LoanImportExportMessage, LoanImportExportLink;
        public string LoanExportConfigMessage, LoanExportConfigLink;
        public string LoanUpdateStatusMessage, LoanUpdateStatusLink;
        public string LoanStatusConfigMessage, LoanStatusConfigLink;
        public string LoanRatesMessage, LoanRatesLink;
        public string ChatMessage, ChatLink;
        public string ChatFlexAppMessage, ChatFlexAppLink;
        public string ChatListingsXPressMessage, ChatListingsXPressLink;
        public string ChatOriginatorMessage, ChatOriginatorLink;
        public string ChatStandardMessage, ChatStandardLink;
    }
}
