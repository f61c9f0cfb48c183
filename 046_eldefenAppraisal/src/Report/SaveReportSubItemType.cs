namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// Identifies what type of save item is being saved.
    /// THESE VALUES MUST BE ENTERED SO THAT THE ORDER YOU SAVE ITEMS IS IN 
    /// PRIORITY ORDER, THAT IS, THE HIGHER THE NUMBER, THE LATER OUR SAVED 
    /// ITEM IS SAVED. WE MUST SAVE THE REPORT ROW DATA AND ADJUSTMENT DATA
    /// BEFORE ATTEMPTING TO SAVE THE APPRAISAL OR THE COMP RECON WILL NOT EXIST
    /// WHEN WE ATTEMPT TO FLATTEN THE REPORT.
    /// </summary>
    public enum SaveReportSubItemType
    {
        /// <summary>
        /// The auto adjustments
        /// </summary>
        AutoAdjustments,
        /// <summary>
        /// The update legacy appraisal data
        /// </summary>
        UpdateLegacyAppraisalData,
        /// <summary>
        /// The owner data
        /// </summary>
        Owner,
        /// <summary>
        /// The save report row data
        /// </summary>
        SaveReportRow, 
        /// <summary>
        /// The save report row check box data
        /// </summary>
        SaveReportRowCheckBox,
        /// <summary>
        /// The save adjustments data
        /// </summary>
        SaveAdjustments,
        /// <summary>
        /// The save appraisal form
        /// </summary>
        SaveAppraisal
    }
}
