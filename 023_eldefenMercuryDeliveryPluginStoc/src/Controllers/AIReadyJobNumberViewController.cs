/*
 * Reads and writes the job number on the job-number view. Reading also stores the trimmed value in
 * host state under AI_JOB_ID, while the untrimmed text is what gets returned.
 */
using eldefen.Common.Library;
using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.Library.Mercury30;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Controllers
{
    internal partial class AIReadyJobNumberViewController : ViewControllerBase<AIReadyJobNumberPage>
    {
        public string GetJobNumber()
        {
            var jobNumber = View.txtJobId.Text;
            Host.SetStateItem("AI_JOB_ID", jobNumber.Trim());
            return jobNumber;
        }

        public void SetJobNumber(string value)
        {
            View.lblMessage.Text = View.lblMessage.Text.xFormatSafely(View.lblMessage.Text);
            View.txtJobId.Text = value;
        }
    }
}
