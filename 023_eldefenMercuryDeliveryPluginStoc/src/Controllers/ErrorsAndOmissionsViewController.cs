using System;
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar;

using eldefen.Reports;
using eldefen.Common.Library;
using eldefen.Mercury.Library;
using eldefen.Mercury.Review;
using eldefen.Mercury.Library.Mercury30;
using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Controllers
{
	/// <summary>
	/// Runs the errors-and-omissions review, builds the XRV, and offers viewing and printing of the
	/// results.
	/// </summary>
	internal partial class ErrorsAndOmissionsViewController : ViewControllerBase<StockPages.ErrorsAndOmissionsPage>
	{
		/// <summary>
		/// The runner is disposed only after the pool call returns, so RunInThreadPool must block
		/// until the work is done or the runner is disposed while still in use.
		/// </summary>
		private ReviewResults RunReview( int  nProductItemId, string strProductCode, string strReportXml, string strOrderXml )
		{
			ReviewResults result = null;

			using( EoAppraisalReviewRunner e = new EoAppraisalReviewRunner( nProductItemId, strOrderXml,
					strReportXml, false, strProductCode, AppPaths.InvokeFilePath ) )
			{
				ThreadHelpers.RunInThreadPool(() =>
				              	{
				              		result = e.Run();
				              		// Advisory outcomes are resolved before the results leave this
				              		// method, so callers see the resolved list.
				              		result.ResolveAdvisoryOutcomes();
				              	});
			}

			return result;
		}

#if STOCKPAGES_LEGACY_REVIEW // the legacy runner (EoLegacyAppraisalReviewRunner) is held by no part; nothing calls it
		/// <summary>
		/// Same as RunReview but with the legacy runner; nothing in this class calls it.
		/// </summary>
		private ReviewResults RunLegacyReview( int nProductItemId, string strProductCode, string strReportXml, string strOrderXml )
		{
			ReviewResults result = null;

			using( EoAppraisalReviewRunner runner = new EoLegacyAppraisalReviewRunner( nProductItemId,
					strOrderXml, strReportXml, strProductCode, AppPaths.InvokeFilePath ) )
			{
				ThreadHelpers.RunInThreadPool(() =>
				              	{
				              		result = runner.Run();
				              		result.ResolveAdvisoryOutcomes();
				              	});
			}

			return result;
		}

#endif
		/// <summary>
		/// The XRV is tied to the report's own GUID, so the report XML must parse as a document.
		/// </summary>
		private void CreateXrv( ReviewResults reviewResults, string strReportXml )
		{
			// defect ticket #6269 - get the guid from the report xml
			Guid reportGuid = eldefen.Common.Library.XmlDocument.GetDocument( strReportXml ).Guid;

			// create the xrv
			ReviewResultsDocument reviewResultsDocument = new ReviewResultsDocument( Plugin.DeliveryOrder, reviewResults );
            //amc24 The client will throw away errors which are supposed to be shown to the AMC. Rule TVL5 is a blatant ex.
            reviewResultsDocument.EliminateEOBasedOnSchedule(); 

		    // Overwrites any XRV already on the results.
		    reviewResults.XrvReviewResults =
					TotalReviewEngine.GetReviewResultsXmlBytes( reviewResults ).CreateXrv( reportGuid );
		}

		/// <summary>
		/// The 5050 flag is set before the review runs so the review can see it; it is only ever
		/// turned on here, never back off.
		/// </summary>
		private ReviewResults RunReviewWorker()
		{
			// get the input arguments / necessary doodads
			int productItemId = Plugin.DeliveryOrder.ProductItemId;
			string productCode = Plugin.DeliveryOrder.ProductCode;
			string reportXml = Plugin.DeliveryReport.Xml.Xml;
			string orderXml = Plugin.DeliveryOrder.Xml.Xml;

			XmlDocument reportXmlDocument = Plugin.DeliveryReport.Xml;
			XmlDocument orderXmlDocument = Plugin.DeliveryOrder.Xml;

			// per defect ticket #6615
			if( TotalReviewEngine.DetectReviewRule5050.RunDetectReviewRule5050( orderXmlDocument,
					reportXmlDocument ) != null )
				TotalProperties.ApplyMod5050Overrides = true;

			// obtain the review results
			ReviewResults reviewResults = RunReview( productItemId, productCode, reportXml, orderXml );

			// defect ticket #6269 - create xrv file
			// chg_4.32_ent_xrv (feb-24-2011)
			CreateXrv( reviewResults, reportXml );

			// return the review results
			return reviewResults;
		}

#if STOCKPAGES_ATTACHMENTS // the attachment list (AttachmentListViewController, AttachmentType.Xrv) is held by no part; nothing calls these
		private void AddReviewResultsPdf( ReviewResults reviewResults )
		{
			View.AttachmentListViewController.AddReviewResultsPdf( reviewResults );
		}

		/// <summary>
		/// Deleting first keeps a single XRV attachment even when the review is run again.
		/// </summary>
		public void UpdateXrv( ReviewResults reviewResults )
		{
			View.AttachmentListViewController.DeleteAllOfType( AttachmentType.Xrv );
			View.AttachmentListViewController.AddXrvFile( reviewResults.XrvReviewResults );
		}

#endif
		/// <summary>
		/// Blocks the Next button for the whole review and returns null when the review throws.
		/// </summary>
		public ReviewResults RunReview()
		{
			ReviewResults reviewResults = null;
			bool errorHappened = false;

			// wait cursor - start...
			this.View.StartWaiting();
			this.View.DeactivateNext();

			using( this.View.LogProcessor( "Running review" ) )
			{
				// launch the review logic in the background
				ThreadHelpers.RunInThreadPool( delegate
				{
					// Errors are caught inside the background work and only logged, so the page
					// stays usable and the grid is filled with null results.
					try
					{
						reviewResults = RunReviewWorker();
					}
					catch( AlphaXsltException axe )
					{
						this.View.ucLog.Log( axe.ToStringBuilder( "Error occured during review:" ), Color.Red );
						errorHappened = true;
					}
					catch( Exception e )
					{
						this.View.ucLog.Log( e.ToStringBuilder( "Unknown error occured during review:" ), Color.Red );
						errorHappened = true;
						this.View.LogError( e );
					}
				} );

				// wait cursor - end...
				this.View.StopWaiting();

				// fill / refresh the result list and wire it up for double clicking...
				this.View.ErrorsAndOmissionsListViewController.ProcessReviewResults( reviewResults );
				this.View.ErrorsAndOmissionsListViewController.WireUpEoGridForDoubleClick();
			}

			string errorIfNoEos =
				"There were no errors or omissions resulting from the review of this appraisal report. You may select Next to continue.";

			// show a messagebox to the user... (if nec)
			if( reviewResults != null )
			{
				// The no-errors message appears only when the review succeeded and produced no
				// groups.
				if( reviewResults.GroupManager.Count == 0 && ! errorHappened )
					this.View.ucLog.Log( errorIfNoEos );
			}

			// enable the next button
			this.View.ActivateNext();
			return reviewResults;
		}

#if STOCKPAGES_REVIEW_VIEWER // the review viewer and print layer (TotalReviewEngine.OpenTotalReviewer, ReviewReport, the XRV and XSLT loaders, update.info/import.info) is held by no part; nothing calls them
		public void LaunchReviewViewer( ReviewResults reviewResults )
		{
			try
			{
                // Opens the reviewer window on the current results; any failure is shown as a
                // message, never thrown.
                string reviewerWordingSelected = Plugin.DeliveryOrder.reviewerWordingFilter;
                string reviewerWordingFilter = ConfigurationProvider.Instance.GetValue("ReviewerWordingFilter");
                string callingTask = "Show_Errors_And_Omissions";
				string callingController = "DeliveryPlugin";
				string companyID = Plugin.DeliveryOrder.CompanyId.ToString() ?? "";
				string userID = Plugin.DeliveryOrder.UserId.ToString() ?? "";
				string productTypeCode = GetProductTypeCode(Plugin.DeliveryDefinition.ProductCode);
				// These product types open the reviewer as 1004UAD.
				if (productTypeCode == "C2-UAD" || productTypeCode == "C3-UAD" || productTypeCode == "ApproachesToValueFHLMC" || productTypeCode == "ApproachesToValueFNMA")
				{
					productTypeCode = "1004UAD";
				}
				string reportXml = Plugin.DeliveryReport.Xml.Xml;
				string filePath = AppPaths.InvokeFilePath;
				string xrvFilePath = string.Empty;
				bool outputAsPdf = false;
				string guid = string.Empty;
				string reviewResultsXml = reviewResults.ReviewResultsDocument.Xml.Xml;
				// The review report XSLT is built only for the modernized reviewer; other methods
				// pass an empty string.
				string reviewReportXslt = Plugin.DeliveryOrder.ReviewerMethod == ReviewerMethod.Modernized
					                          ? Plugin.DeliveryReport.Xml.BuildReviewReportXslt()
					                          : string.Empty;

				string result = TotalReviewEngine.OpenTotalReviewer( filePath, xrvFilePath, outputAsPdf, callingTask, callingController,
								productTypeCode, companyID, userID, reviewResultsXml, Plugin.DeliveryReport.Xml.Xml, reportXml, guid, Guid.Empty, reviewReportXslt, reviewerWordingSelected, reviewerWordingFilter );
				// An empty result from the reviewer means it did not open, so the host's report
				// message is shown.
				if( result.Length == 0 )
					Messages.ShowInformation( Plugin.DeliveryReport.HostReportMessage );
			}
			catch( Exception ex )
			{
				Messages.ShowError( ex.GetType().Name + ":  " + ex.Message );
			}
		}

		/// <summary>
		/// Prints from the stored XRV bytes, so UpdateXrv or RunReview must have set them first.
		/// </summary>
		public void PrintReviewResults( ReviewResults reviewResults )
		{
			try
			{
				// defect ticket #6283 - check to see if updated client exists, make necessary adjustment...
				var updateVersion = new Version();
				var updateInfoPath = AppPaths.InvokesPath.Combine( "update.info" ).AsFileInfo();

				// get the updated client version (if available)
				if( updateInfoPath.Exists )
					updateVersion = System.IO.File.ReadAllText( updateInfoPath.FullName ).ParseVersion( "update.info" );

				// figure out where import info file is...
				string importInfoPath = AppPaths.AMC.Combine( "import.info" );

				// check to see if we have an updated client xslt, if not use the orginal xslt...
				if( updateVersion > new Version( ConfigurationProvider.VersionNumber ) )
					importInfoPath = AppPaths.InvokesPath.Combine( "import.info" );

				var buildReviewReportXslt = importInfoPath.AsFileInfo().LoadAndDecrypt();
                

				// An empty stylesheet means no print layout is available; the user is told and
				// nothing is printed.
				if( buildReviewReportXslt == "<STYLESHEET/>" )
				{
					Messages.ShowInformation( "The print version of this report is currently unavailable." );
					this.View.ucLog.Log( "The print version of this report is currently unavailable.", Color.Red );
				}
				else
				{
					// chg_4.32_ent_xrv (feb-26-2011)
					ReviewReport.PrintTo(
						TotalReviewEngine.TransformReviewResults(
							reviewResults.XrvReviewResults.LoadFromXrv().Xml,
							Plugin.DeliveryReport.Xml,
							buildReviewReportXslt
						)
					).ShowDialog();

					this.View.ucLog.Log( "Print dialog loaded successfully." );
				}
			}
			catch( Exception exception )
			{
				Messages.ShowError( exception.ToStringBuilder( "Unable to display print dialog." ) );
				this.View.LogError( exception );
			}
		}
#endif
	}
}
