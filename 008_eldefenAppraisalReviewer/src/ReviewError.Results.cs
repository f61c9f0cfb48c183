namespace eldefen.Appraisal.Reviewer
{
    /// <summary>
    /// A review result as review results XML holds it (047's ReviewXmlParser: a RESULT element's ruleid, result,
    /// section, description, comments and notify).
    /// </summary>
    public partial class ReviewError
    {
        public ReviewError()
        {
        }

        /// <summary>The result text of the rule.</summary>
        public string Result { get; set; }

        /// <summary>The description of the rule.</summary>
        public string Description { get; set; }

        /// <summary>The comments on the result: the review error's Comment.</summary>
        public string Comments
        {
            get { return Comment; }
            set { Comment = value; }
        }

        /// <summary>Whether the rule notifies (notify="Y").</summary>
        public bool NotifyRule { get; set; }
    }
}
