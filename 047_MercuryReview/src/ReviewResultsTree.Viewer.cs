using System.Collections.Generic;
using System.Windows.Forms;

using eldefen.Appraisal.Reviewer;

namespace Mercury.Review
{
	/// <summary>What the review viewer does with the tree: fill it from results, select the first finding.</summary>
	public partial class ReviewResultsTree
	{
		/// <summary>A finding as a node's context (the finding and the correction that overrides it).</summary>
		public class ReviewTreeContext
		{
			public ReviewTreeContext(ReviewError error)
			{
				Error = error;
			}

			public ReviewError Error { get; private set; }
		}

		/// <summary>Shows the findings of the results (none for null results).</summary>
		public void DoParsing(ReviewResults reviewResults)
		{
			this.LoadReviewErrors(reviewResults != null && reviewResults.ReviewErrors != null ? reviewResults.ReviewErrors : new List<ReviewError>());
		}

		/// <summary>Selects the first finding, which raises ReviewErrorSelected for it.</summary>
		public void FirstError()
		{
			if (treeReviewResults.Nodes.Count > 0)
			{
				treeReviewResults.SelectedNode = treeReviewResults.Nodes[0];
			}
		}

		public TreeNode SelectedNode
		{
			get { return treeReviewResults.SelectedNode; }
		}
	}
}
