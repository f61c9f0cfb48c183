using System.Linq;

using eldefen.Appraisal.Reviewer;
using eldefen.Mercury.DeliveryPlugin.StockPages;
using ReviewResults = global::Mercury.Review.ReviewResults;
using ReviewXmlParser = global::Mercury.Review.ReviewXmlParser;
using XmlDocument = eldefen.Common.Library.XmlDocument;

namespace eldefen.Mercury.Review
{
    /// <summary>The review results of an order as the client keeps them: the results XML with the order's file number.</summary>
    public class ReviewResultsDocument
    {
        private readonly DeliveryOrder m_order;
        private ReviewResults m_results;

        public ReviewResultsDocument(DeliveryOrder order, ReviewResults results)
        {
            m_order = order;
            m_results = results;
        }

        public XmlDocument Xml
        {
            get { return XmlDocument.GetDocument(ReviewXmlParser.WriteXml(m_results, m_order.TrackingNumber, m_order.ProductCode, "").Trim('\uFEFF', '\r', '\n')); }
        }

        /// <summary>Leaves out of the document the blind findings, which are scheduled for the AMC and not the client.</summary>
        public void EliminateEOBasedOnSchedule()
        {
            m_results = new ReviewResults(m_results.ReviewErrors.Where(e => e.ErrorType != ReviewErrorType.Blind && e.ErrorType != ReviewErrorType.BLIND_ERROR).ToList(), (string)null);
        }
    }
}
