/*
 * Prints an AdditionalQuestions set as a PrintDocument. The framework calls OnBeginPrint once per
 * job before any OnPrintPage call, and the fields here keep their values between those page calls.
 */
using System.Drawing.Printing;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Model
{
    internal class AdditionalQuestionsPrintDocument : PrintDocument
    {
        private AdditionalQuestions m_questions;
        private int m_nCurrentIndex;

        public AdditionalQuestionsPrintDocument(AdditionalQuestions questions)
        {
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
        }
    }
}
