using System;
using System.Collections.Generic;

using eldefen.Appraisal.Reviewer;

namespace Mercury.Review
{
	/// <summary>What the review viewer reads of the results: the findings grouped by section and the rules' version.</summary>
	public partial class ReviewResults : IDisposable
	{
		/// <summary>The version of the review rules the results were made with (as distributed).</summary>
		public string DistributedRosettaVersion { get; set; }

		/// <summary>The findings by the section of the report they are in.</summary>
		public Dictionary<string, List<ReviewError>> ReviewErrorNumbers
		{
			get
			{
				var bySection = new Dictionary<string, List<ReviewError>>();
				if (m_reviewErrors != null)
				{
					foreach (ReviewError error in m_reviewErrors)
					{
						string strSection = error.Section ?? "";
						if (!bySection.ContainsKey(strSection))
							bySection[strSection] = new List<ReviewError>();
						bySection[strSection].Add(error);
					}
				}
				return bySection;
			}
		}

		/// <summary>Drops the findings (and their totals).</summary>
		public void Dispose()
		{
			this.ReviewErrors = null;
		}
	}
}
