/*
 * Moves fee survey answers from the view into a FeeSurvey object, and from such an object into
 * XmlData.Upload. GetFeeSurvey maps checkboxes and radio buttons to values. UpdateFeeSurvey logs
 * completion, writes every survey field, and writes only the non-empty hidden grading values, each
 * under its own upload key.
 */
using eldefen.Common.Library;
using eldefen.Mercury.Library;
using eldefen.Mercury.Library.Mercury30;
using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Controllers
{
    internal class FeeSurveyViewController : ViewControllerBase<StockPages.FeeSurveyPage>
    {
        public FeeSurvey GetFeeSurvey()
        {
            // Each radio group falls through to its last value when the earlier buttons are
            // unchecked: Good gives 1, Fair 2, and anything else 3, so a group with nothing
            // checked also gives 3. QC status is Approved only when its button is checked.
            return new FeeSurvey
            {
                HomeOwnerDataSource = this.View.cbBuilderData.Checked == true ? FeeSurvey.HomeOwnerSource.Builder : FeeSurvey.HomeOwnerSource.PublicRecord,
                ReasonForNonComparableHouses = this.View.tbNotComparableReason.Text,
                AdditionalCommentary = this.View.tbAdditionalCommentary.Text,
                Notes = this.View.tbNotes.Text,
                Rating = this.View.rbRatingGood.Checked == true ? 1 : this.View.rbRatingFair.Checked == true ? 2 : 3,
                Disposition = this.View.rbDispositionAccept.Checked == true ? 1 : this.View.rbDispositionAlter.Checked == true ? 2 : 3,
                QualityControlStatus = this.View.rbQcApprove.Checked == true ? QualityControlStatus.Approved : QualityControlStatus.NotApproved
            };
        }

        public void UpdateFeeSurvey( FeeSurvey feeSurvey )
        {
            View.ucLog.Log( "Fee survey complete." );

            // fee survey...
            XmlData.Upload["FeeSurveyHomeOwnerSource"] = feeSurvey.HomeOwnerDataSource.ToString();
            // Text fields are copied as they are, so empty text overwrites an earlier upload
            // value. Number and enum fields are stored as their ToString text; for example, rating
            // 2 becomes "2".
            XmlData.Upload["FeeSurveyReasonForNonComparableHouses"] = feeSurvey.ReasonForNonComparableHouses;
            XmlData.Upload["FeeSurveyAdditionalCommentary"] = feeSurvey.AdditionalCommentary;
            XmlData.Upload["FeeSurveyNotes"] = feeSurvey.Notes;
            XmlData.Upload["FeeSurveyRating"] = feeSurvey.Rating.ToString();
            XmlData.Upload["FeeSurveyDisposition"] = feeSurvey.Disposition.ToString();
            XmlData.Upload["FeeSurveyQualityControlStatus"] = feeSurvey.QualityControlStatus.ToString();

            // report grading values...
            if( View.hdnCompletedValue.Length > 0 )
                XmlData.Upload["ValidatedAppraisalCompletedDate"] = View.hdnCompletedValue;

            // This and the other hidden grading values are written only when non-empty, so an
            // empty one leaves any earlier upload value in place. Each must be non-null, because
            // Length is read.
            if( View.hdnContractPriceValue.Length > 0 )
                XmlData.Upload["ValidatedAppraisalContractPrice"] = View.hdnContractPriceValue;

            if( View.hdnMarketValue.Length > 0 )
                XmlData.Upload["ValidatedAppraisalMarketValue"] = View.hdnMarketValue;

            if( View.hdnEstimatedContribution1.Length > 0 )
                XmlData.Upload["ValidatedAppraisalEstimatedContribution1"] = View.hdnEstimatedContribution1;

            if( View.hdnEstimatedContribution2.Length > 0 )
                XmlData.Upload["ValidatedAppraisalEstimatedContribution2"] = View.hdnEstimatedContribution2;

            if( View.hdnFullAppraisedValue.Length > 0 )
                XmlData.Upload["ValidatedAppraisalFullAppraisedValue"] = View.hdnFullAppraisedValue;

            if( View.hdnAppraiserLicenseExpiration.Length > 0 )
                XmlData.Upload["ValidatedAppraisalAppraiserLicenseExpiration"] = View.hdnAppraiserLicenseExpiration;

            if( View.hdnAppraiserLicenseNumber.Length > 0 )
                XmlData.Upload["ValidatedAppraisalAppraiserLicenseNumber"] = View.hdnAppraiserLicenseNumber;

            if( View.hdnAppraiserLicenseState.Length > 0 )
                XmlData.Upload["ValidatedAppraisalAppraiserLicenseState"] = View.hdnAppraiserLicenseState;

            if( View.hdnSupervisorLicenseNumber.Length > 0 )
                XmlData.Upload["ValidatedAppraisalSupervisorLicenseNumber"] = View.hdnSupervisorLicenseNumber;

            if( View.hdnSupervisorLicenseState.Length > 0 )
                XmlData.Upload["ValidatedAppraisalSupervisorLicenseState"] = View.hdnSupervisorLicenseState;

            if( View.hdnSupervisorLicenseExpiration.Length > 0 )
                XmlData.Upload["ValidatedAppraisalSupervisorLicenseExpiration"] = View.hdnSupervisorLicenseExpiration;
        }
    }
}
