namespace eldefen.Appraisal.Reviewer
{
    public partial class ReviewError
    {
        /// <summary>The override code that corrects the finding (copied from the review viewer).</summary>
        public string CorrectionText { get; set; }
    }
}
