using System;
using System.Collections.Generic;
using System.Linq;

using eldefen.Appraisal.Reviewer;

namespace Mercury.Review
{
	// What 023's E&O page reads of a review's results: its findings grouped by section, the review package (XRV)
	// made of them, and the removal of findings that need no answer.
	public partial class ReviewResults
	{
		/// <summary>The findings grouped by the report section they are about.</summary>
		public Dictionary<string, List<ReviewError>> GroupManager
		{
			get
			{
				return (ReviewErrors ?? new List<ReviewError>()).GroupBy(e => e.Section ?? "")
					.ToDictionary(g => g.Key, g => g.ToList());
			}
		}

		/// <summary>The review package (XRV zip) of these results.</summary>
		public byte[] XrvReviewResults { get; set; }

		/// <summary>Removes the findings that match; the totals follow.</summary>
		public void RemoveReviewErrors(Func<ReviewError, bool> match)
		{
			ReviewErrors = (ReviewErrors ?? new List<ReviewError>()).Where(e => !match(e)).ToList();
		}
	}
}
