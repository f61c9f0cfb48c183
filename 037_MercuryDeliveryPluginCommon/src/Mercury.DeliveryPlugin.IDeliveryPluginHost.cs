/*
 * Shared vocabulary that delivery plugins and their host exchange: page queries, page-name and
 * state-key strings, report option flags, event ids, host path kinds and host button flags. The
 * string constants give both sides one spelling for each page name and state key. The two Flags
 * enums combine with bitwise OR and are tested with & or HasFlag, while the other enums are plain
 * single choices.
 */
using System;
using eldefen.Appraisal.XmlData;

namespace Mercury.DeliveryPlugin.Common
{
	/// <summary>
	/// Each value names one kind of page a caller can ask about.
	/// </summary>
	public enum CurrentPageQuery
	{
		FirstPage,
		LastPage,
		SourcePage,
		DestinationPage,
        LastSendAfterPage,
        NextIsSend
    }

    /// <summary>
    /// Each constant's value is the same text as its name, so a page name read back as a string
    /// matches the constant exactly.
    /// </summary>
    public static class DeliveryPluginPageNames
    {
        public const string DeliverySelectDestination = "DeliverySelectDestination";
        public const string DeliveryResultsFailedPage = "DeliveryResultsFailedPage";
        public const string DeliveryResultsSuccessPage = "DeliveryResultsSuccessPage";
        public const string ErrorsAndOmissionsOverridePage = "ErrorsAndOmissionsOverridePage";
        public const string ErrorsAndOmissionsPage = "ErrorsAndOmissionsPage";
        public const string FeeSurveyPage = "FeeSurveyPage";
        public const string FindOrderPage = "FindOrderPage";
        public const string SelectSourceFilePage = "SelectSourceFilePage";
        public const string AIReadyChooseFormsPage = "AIReadyChooseFormsPage";
        public const string AIReadyChooseSignaturesPage = "AIReadyChooseSignaturesPage";
        public const string AIReadyDeliveryDetailsPage = "AIReadyDeliveryDetailsPage";
        public const string AIReadyJobNumberPage = "AIReadyJobNumberPage";
        public const string AIReadyPreviewPage = "AIReadyPreviewPage";
        public const string UarrResultOptionsPage = "UarrResultOptionsPage";
        public const string UarrOverrideRequestPage = "UarrOverrideRequestPage";
        public const string AdditionalQuestionsPage = "AdditionalQuestionsPage";
        public const string PrintPdfPage = "PrintPdfPage";
    }

    /// <summary>
    /// Every value equals its name except ResultsXML, whose value is "PrecheckResultsXML"; anything
    /// looking up that item by literal string must use the longer text.
    /// </summary>
    public static class DeliveryPluginStateKeys
    {
        public const string ProductItemId = "ProductItemId";
        public const string TotalRuleErrors = "TotalRuleErrors";
        public const string FeeSurvey = "FeeSurvey";
        public const string DeliveryErrorDetails = "DeliveryErrorDetails";
        public const string ReportStatus = "ReportStatus";
        public const string ReviewResults = "ReviewResults";
        public const string ReviewResultsPdf = "ReviewResultsPdf";
        public const string UseAssociatedPlugin = "UseAssociatedPlugin";
        public const string AIReadyGenerator = "AIReadyGenerator";
        public const string AIReadyEnabled = "AIReadyEnabled";
        public const string DeliveryInitiateReturn = "DeliveryInitiateReturn";
        public const string EmailMessageInfo = "EmailMessageInfo";
        public const string VSSProcessController = "VSSProcessController";
        public const string MismoConversionEnabled = "MismoConversionEnabled";
        public const string ReviewOptions = "ReviewOptions";
        public const string ReviewOverrideCode = "ReviewOverrideCode";
        public const string UarrOverrideRequestData = "UarrOverrideRequestData";
        public const string CloseOnNext = "CloseOnNext";
        public const string VendorId = "VendorId";
        public const string VerifyOrderData = "VerifyOrderData";
        public const string OrderNumber = "OrderNumber";
        public const string InvoiceShown = "InvoiceShown";
        public const string SrsController = "SrsController";
        public const string InvoicePdf = "InvoicePdf";
        public const string SmtpDeliveryData = "SmtpDeliveryData";
        public const string CustomReviewEmail = "CustomReviewEmail";
        public const string XrvPath = "XrvPath";
        public const string AISignatureRequired = "AISignatureRequired";
        public const string AdverseCodes = "AdverseCodes";
        public const string DisableEmbedPdfIntoMismo = "DisableEmbedPdfIntoMismo";
        public const string IncludeAIXmlFilesOnly = "IncludeAIXmlFilesOnly";
        public const string ErrorsAndOmissionsComments = "ErrorsAndOmissionsComments";
        public const string ForceSendOnNext = "ForceSendOnNext";
        public const string IncludeSignaturePhotos = "IncludeSignaturePhotos";
        public const string PluginUserName = "PluginUserName";
        public const string ReportZapPath = "ReportZapPath";
        public const string OrderPassedIn = "OrderPassedIn";
        public const string CallingProduct = "CallingProduct";
        public const string HideErrorsOmissions = "HideErrorsOmissions";
        public const string ApplicationIdentifier = "ApplicationIdentifier";
        public const string CallingHandle = "CallingHandle";
        public const string ReportID = "ReportID";
        public const string ResultsXML = "PrecheckResultsXML";
        public const string HtmlPath = "HtmlPath";
        public const string MessagingControl = "MessagingControl";
    }

	/// <summary>
	/// Each member is a distinct power of two from 1 to 32768, so any set fits in the low 16 bits.
	/// For example, IncludeMismo | EmbedPdfInMismo is 2 + 128 = 130, and (130 &amp; 128) != 0 shows
	/// the embed option is on.
	/// </summary>
	[Flags]
	public enum DeliveryReportOptions
	{
		/// <summary>
		/// Because None is zero, HasFlag(None) is true for every value, so test for no options with
		/// == None instead.
		/// </summary>
		None = 0,
		IncludeReviewResults = 1,
		IncludeMismo = 2,
		IncludeMismoUAD = 4,
        IncludeRec387 = 8,
		IncludeAIReady = 16,
		ExportTracking = 32,
		OverwriteTracking = 64,
		EmbedPdfInMismo = 128,
		MismoFilenameMatchesPdf = 256,
		PluginEnvEnabled = 512,
		ExcludeBinaries = 1024,
		XmlOnlyDelivery = 2048,
		IncludeReviewResultsPdf = 4096,
		IncludeInvoicePdf = 8192,
		ExcludePdfIfEmbedded = 16384,
		IncludeZap = 32768
	}

	public enum DeliveryPluginEventIds
	{		
		/// <summary>
		/// The only event id so far, with the value zero.
		/// </summary>
		CreateXap = 0		
	}

	/// <summary>
	/// The explicit values 0 to 4 fix each path kind's number, so reordering the members does not
	/// change it.
	/// </summary>
	public enum HostPath
	{		
		TemporaryDirectory = 0,		
		WorkingXap = 1,		
		SourceZap = 2,		
		SourceXml = 3,		
		SourcePdf = 4,
	}

    /// <summary>
    /// Bits start at 1, so an empty set is 0 and has no named member.
    /// </summary>
    [Flags]
    public enum DeliveryHostButtons
    {
        BackButton = 1,
        NextButton = 2,
        CancelButton = 4,
        /// <summary>
        /// All is 1 | 2 | 4 = 7; All &amp; ~CancelButton gives 3, meaning Back and Next only.
        /// </summary>
        All = BackButton | NextButton | CancelButton
    }
}
