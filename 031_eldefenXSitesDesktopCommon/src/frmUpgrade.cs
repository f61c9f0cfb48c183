/*
 * Offers an account upgrade and closes with a result that tells the caller which path the user
 * took: OK for activate, Yes after a free trial was created, Cancel from the base form. The
 * message text comes either from the program's resources per Source, or from the account's
 * server-side UpgradeMessage settings when UserData is supplied. The Learn link opens the chosen
 * link in the user's configured browser. The trial path calls the Account web service and, only on
 * success, records the Trial level in CreatedAWSLevel.
 */
using System;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Common
{
   public partial class frmUpgrade : frmUpgradeBase
   {
      /// <summary>
      /// Internal outcome of CreateFreeTrial; only Success closes the form.
      /// </summary>
      private enum CreateTrialConstants
      {
         Success,
         Ineligible,
         Error,
      } ;

      /// <summary>
      /// The explicit numbers run from 1 to 12. Only the ten Loan and Chat members have a case in
      /// the UserData constructor.
      /// </summary>
      public enum Source
      {
         LoanImportExport = 1,
         LoanExportConfig = 2,
         LoanUpdateStatus = 3,
         LoanStatusConfig = 4,
         LoanRates = 5,
         Chat = 6,
         ChatFlexApp = 7,
         ChatListingsXPress = 8,
         ChatOriginator = 9,
         ChatStandard = 10,
         NativeProductMenu = 11,
         DesktopStartup = 12
      } ;

      /// <summary>
      /// Sent as the trial length in the CreateFreeTrial request.
      /// </summary>
      private const int DEFAULT_TRIAL_LENGTH = 20;
      /// <summary>
      /// Stays Unknown unless CreateFreeTrial succeeds, so callers should read CreatedAWSLevel only
      /// after a Yes result.
      /// </summary>
      private AWSAccountLevel m_nCreatedLevel = AWSAccountLevel.Unknown;
      /// <summary>
      /// Null unless the UserData constructor found both a message and a link. OnLearnClick then
      /// falls back to the LoanImportExport link.
      /// </summary>
      private string m_strLearnLink = null;

      public AWSAccountLevel CreatedAWSLevel
      {
         get
         {
            return m_nCreatedLevel;
         }
      }

      public frmUpgrade()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Without the user's account: the text is the program's own upgrade text for src
      /// (Upgrade_Text_&lt;Source&gt;), where it has one.
      /// </summary>
      public frmUpgrade( Source src )
      {
         InitializeComponent();

         // For example, Source.Chat looks up "Upgrade_Text_Chat". A missing or empty resource
         // leaves the designer's text.
         string strValue = Properties.Resources.ResourceManager.GetString("Upgrade_Text_" + src.ToString());
         if ( !string.IsNullOrEmpty(strValue) )
            lblText.Text = strValue;
      }

      public frmUpgrade( Source src, string strApplicationPath )
         : this( src )
      {
         m_strApplicationPath = strApplicationPath;
      }

      private string m_strApplicationPath;

      /// <summary>
      /// Shows the form over the shell's window.
      /// </summary>
      public void ShowShell( eldefen.Common.PluginLib.IShell oShell )
      {
         // Shows the form modelessly, owned by the shell's parent form. In that case, setting
         // DialogResult does not close it by itself, which is why the handlers also call Close.
         Show( oShell.ParentForm );
      }

      public frmUpgrade( UserData UserData )
      {
         InitializeComponent();

         // The Learn and trial paths both read m_oUserData, and only the UserData constructors set
         // it.
         m_oUserData = UserData;
      }

      public frmUpgrade(Source src, UserData UserData )
      {
         InitializeComponent();

         m_oUserData = UserData;

         // Missing account settings or upgrade messages leave the designer's text, and lnkLearn
         // keeps its designer visibility.
         if ( m_oUserData.XSDAccount == null || m_oUserData.XSDAccount.Settings == null )
            return;

         if ( m_oUserData.XSDAccount.Settings.UpgradeMessage == null )
            return;
         
         string strValue = "";
         string strLink = "";

         // NativeProductMenu and DesktopStartup match no case, so strValue stays empty and the
         // constructor returns with the designer's text.
         switch ( src )
         {
            case Source.LoanImportExport:
               lnkLearn.Visible = false;
               strValue = m_oUserData.XSDAccount.Settings.UpgradeMessage.LoanImportExportMessage;
               strLink = m_oUserData.XSDAccount.Settings.UpgradeMessage.LoanImportExportLink;
               break;
            case Source.LoanUpdateStatus:
               lnkLearn.Visible = false;
               strValue = m_oUserData.XSDAccount.Settings.UpgradeMessage.LoanUpdateStatusMessage;
               strLink = m_oUserData.XSDAccount.Settings.UpgradeMessage.LoanUpdateStatusLink;
               break;
            case Source.LoanExportConfig:
               lnkLearn.Visible = false;
               strValue = m_oUserData.XSDAccount.Settings.UpgradeMessage.LoanExportConfigMessage;
               strLink = m_oUserData.XSDAccount.Settings.UpgradeMessage.LoanExportConfigLink;
               break;
            case Source.LoanStatusConfig:
               lnkLearn.Visible = false;
               strValue = m_oUserData.XSDAccount.Settings.UpgradeMessage.LoanStatusConfigMessage;
               strLink = m_oUserData.XSDAccount.Settings.UpgradeMessage.LoanStatusConfigLink;
               break;
            case Source.LoanRates:
               lnkLearn.Visible = false;
               strValue = m_oUserData.XSDAccount.Settings.UpgradeMessage.LoanRatesMessage;
               strLink = m_oUserData.XSDAccount.Settings.UpgradeMessage.LoanRatesLink;
               break;
            case Source.Chat:
               lnkLearn.Visible = false;
               strValue = m_oUserData.XSDAccount.Settings.UpgradeMessage.ChatMessage;
               strLink = m_oUserData.XSDAccount.Settings.UpgradeMessage.ChatLink;
               break;
            case Source.ChatFlexApp:
               lnkLearn.Visible = false;
               strValue = m_oUserData.XSDAccount.Settings.UpgradeMessage.ChatFlexAppMessage;
               strLink = m_oUserData.XSDAccount.Settings.UpgradeMessage.ChatFlexAppLink;
               break;
            case Source.ChatListingsXPress:
               lnkLearn.Visible = false;
               strValue = m_oUserData.XSDAccount.Settings.UpgradeMessage.ChatListingsXPressMessage;
               strLink = m_oUserData.XSDAccount.Settings.UpgradeMessage.ChatListingsXPressLink;
               break;
            case Source.ChatOriginator:
               lnkLearn.Visible = false;
               strValue = m_oUserData.XSDAccount.Settings.UpgradeMessage.ChatOriginatorMessage;
               strLink = m_oUserData.XSDAccount.Settings.UpgradeMessage.ChatOriginatorLink;
               break;
            case Source.ChatStandard:
               lnkLearn.Visible = false;
               strValue = m_oUserData.XSDAccount.Settings.UpgradeMessage.ChatStandardMessage;
               strLink = m_oUserData.XSDAccount.Settings.UpgradeMessage.ChatStandardLink;
               break;
         }

         // An empty message keeps the designer's text, while lnkLearn stays hidden because the
         // case above hid it.
         if ( strValue == null || strValue == "" )
            return;

         lblText.Text = strValue;

         // A message without a link is shown with the Learn link still hidden.
         if ( strLink == null || strLink == "" )
            return;

         m_strLearnLink = strLink;
         lnkLearn.Visible = true;
      }

      protected override void OnActivateClick()
      {
         base.OnActivateClick();

         DialogResult = DialogResult.OK ;
         Close() ;
      }

      protected override void OnLearnClick()
      {
         base.OnLearnClick();

         if ( m_oUserData.XSDAccount == null || m_oUserData.XSDAccount.Settings == null )
            return;

         if ( m_oUserData.XSDAccount.Settings.UpgradeMessage == null )
            return;

         // If no link was stored, the LoanImportExport link is used, whatever the Source was.
         string strMessageLink = m_strLearnLink != null ? m_strLearnLink : m_oUserData.XSDAccount.Settings.UpgradeMessage.LoanImportExportLink;

         if ( strMessageLink == null || strMessageLink == "" )
            return;
         
      
         // This static setting turns off the cross-thread check for every control in the
         // application from here on.
         System.Windows.Forms.Form.CheckForIllegalCrossThreadCalls = false;

         string strURL = ( strMessageLink.IndexOf("http://") < 0 && strMessageLink.IndexOf("https://") < 0 ? "http://" : "" ) + strMessageLink;
		   this.Cursor = Cursors.WaitCursor;
		   try
		   {
			   eldefen.Common.Library.Browsers.SpecifiedBrowser.Launch( strURL, m_oUserData.WebBrowser , m_oUserData.WebBrowserPath);
		   }
		   finally
		   {
			   // Runs even if Launch throws, so the wait cursor never sticks.
			   base.Cursor = Cursors.Default;
		   }
      }

      protected override void OnPurchaseClick()
      {
         base.OnPurchaseClick();

         // Enabled based on ability to create a free trial.
			CreateTrialConstants trial = CreateFreeTrial();
			// Ineligible and Error both leave the form open without telling the user anything.
			if ( trial == CreateTrialConstants.Success )
         {
            DialogResult = DialogResult.Yes;
            Close();
         }
      }

      /// <summary>
      /// Asks the Account service for a DEFAULT_TRIAL_LENGTH day trial. Only a successful answer
      /// creates it (and sets CreatedAWSLevel); a refusal is Ineligible, a failed call Error.
      /// </summary>
      private CreateTrialConstants CreateFreeTrial()
      {
         // Without a user or settings there is no website or credentials, so the service is never
         // called.
         if ( m_oUserData == null || m_oUserData.Settings == null )
            return CreateTrialConstants.Error;

         try
         {
            // With a length of 20, the request data is "<trial><length>20</length></trial>".
            WebServices.wsXSDAccount.XMLResults oResult = WebServicesManager.XSDAccount(m_oUserData.Settings.WebSite)
               .CreateFreeTrial(m_oUserData.UserName, m_oUserData.Password, "<trial><length>" + DEFAULT_TRIAL_LENGTH + "</length></trial>");

            // A null result is treated the same as an explicit refusal.
            if ( oResult == null || !oResult.Success )
               return CreateTrialConstants.Ineligible;

            m_nCreatedLevel = AWSAccountLevel.Trial;
            return CreateTrialConstants.Success;
         }
         catch ( Exception )
         {
            // Any failure, including a network or SOAP error, is reported as Error and leaves
            // CreatedAWSLevel unchanged.
            return CreateTrialConstants.Error;
         }
      }

   }
}
