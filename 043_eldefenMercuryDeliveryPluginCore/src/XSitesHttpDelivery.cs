using System.Net;

using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.Common.Configuration;

namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    /// <summary>
    /// Delivery over HTTP to the xSites upload service. It always numbers by loan ID and does not
    /// parse the reply.
    /// </summary>
    public class XSitesHttpDelivery : HttpDelivery
    {
        private const string XSitesUploadServiceName = "XSITEUPLOAD2";

        protected override string UploadServiceName
        {
            get
            {
                return XSitesUploadServiceName;
            }
        }

        public override bool UseLoanIdForCounter
        {
            get
            {
                return true;
            }

            // The value is fixed at true, so assignments are ignored.
            set
            {
                // NOP
            }
        }

        public XSitesHttpDelivery(AvailablePlugin destinationPlugin, string strXapPath, DeliveryInitiateReturn diReturn)
            : base(destinationPlugin, strXapPath, diReturn)
        { }

        protected override void VerifyResponse(HttpWebResponse response)
        {
            // xSite's api returns a large pile of xml with a lot of data about xSites stapled onto an
            // appended sequence, which can't be loaded as an xml document, so the response isn't parsed here.
            response.Close();
        }
    }
}
