using System;
using System.Web.Services.Protocols;

using Mercury.Library;
using Mercury.Library.ExtensionMethods;

namespace Mercury.DeliveryPlugin.Common.Model {
	public static class VSSFactory {
		#region VSS Server Configuration Strings/Urls
		///<summary>
		/// Value: "VSSORDINFO"
		///</summary>
		private const string VSSOrderInformationRedunSection = "VSSORDINFO";
		/// <summary>
		/// Each section name is paired with the default URL that follows it.
		/// </summary>
		private const string VSSOrderInformationDefaultURL = "https://listeners.valuation.example/Appraisal/OrderInformationService.asmx";
		///<summary>
		/// Value: "VSSSUBMIT"
		///</summary>
		private const string VSSSubmitRedunSection = "VSSSUBMIT";
		private const string VSSSubmitDefaultURL = "https://listeners.valuation.example/Appraisal/SubmitAppraisal.asmx";
		///<summary>
		/// Value: "VSSVALIDATE"
		///</summary>
		private const string VSSValidateRedunSection = "VSSVALIDATE";
		private const string VSSValidateDefaultURL = "https://listeners.valuation.example/Appraisal/ValidateAppraisalResponse.asmx";
		///<summary>
		/// Value: "VSSPROQUALITY"
		///</summary>
		private const string VSSProQualityRedunSection = "VSSPROQUALITY";
		private const string VSSProQualityDefaultURL = "https://www.portal.example/ProQuality/Default.aspx";
		///<summary>
		/// Value: "VSSRETRIEVELOGIN"
		///</summary>
		private const string VSSRetrieveLoginRedunSection = "VSSRETRIEVELOGIN";
		private const string VSSRetrieveLoginDefaultURL = "https://www.portal.example/Pages/PasswordRecovery.aspx";
		#endregion

		#region Methods

		public static bool AuthenticateService(bool isBeta, string vendorId, string userName, string password) {
			return false;
		}

		/// <param name="vssURL"></param>
		/// <returns></returns>
		public static String GetURL(VSSURL vssURL) {
			return null;
		}

		/// <summary>
		/// Generic Method to create HttpWebClientProtocol based Services.
		/// </summary>
		/// <typeparam name="TService"></typeparam>
		/// <returns></returns>
		public static TService GetService<TService>() where TService : HttpWebClientProtocol {
			// Starts with the order-information URL. It stays in effect when the type name yields
			// no VSSURL piece.
			var url = GetURL(VSSURL.VSSOrderInformation);

			var strSvcType = typeof (TService).ToString(); // ex. VSSOrderInformationSoapService
			// enumPieces[0] is the text before the first marker and enumPieces[1] is the text up
			// to the next marker. Any further pieces are ignored.
			var enumPieces = strSvcType.Split(new[] {
				// Find out which VSSURL to use
				typeof (VSSURL).Name.InSlashes()
			}, StringSplitOptions.None);
			// Now parse out the VSSURL portion
			if (enumPieces.Length > 1) {
				var strVssUrlServiceMatch = enumPieces[1];
				// **CURRENT** Services files match the following
				var strExpectedSvcName = strVssUrlServiceMatch.ReplaceString("Service", "Soap" + "Service");

				// typeof(TService).ToString() includes the namespace, so the rebuilt name must
				// equal that full string. Any mismatch returns default(TService), which is null
				// for this reference type.
				if (strExpectedSvcName != strSvcType) {
					return default(TService);
				}

				try {
					// Enum.Parse is case-sensitive and throws for text with no matching VSSURL
					// member. That exception becomes a null result.
					var vssURL = ((VSSURL)Enum.Parse(typeof(VSSURL), strVssUrlServiceMatch));
					url = GetURL(vssURL);
				}
				catch (Exception) {
					return default(TService);
				}
			}

			// Get a wrapper to the web service.
			TService svc;
			// Needs a public parameterless constructor. Without one, CreateInstance throws and the
			// exception leaves this method.
			svc = (TService)Activator.CreateInstance(typeof(TService));
			// A null or empty URL leaves the proxy's own Url unchanged.
			if (!String.IsNullOrEmpty(url)) {
				svc.Url = url;
			}

			// Set our options.
			if(svc != null) {
				// Sends the current Windows credentials with each request.
				svc.UseDefaultCredentials = true;
			}

			return svc;
		}
		#endregion
	}
}
